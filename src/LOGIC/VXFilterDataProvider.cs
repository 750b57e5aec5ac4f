/*
 * Supplies the VX filter with data from the currently open project: column descriptions for a
 * template, value-to-text lookups from a named value list, and string or key results of SQL run
 * against the project's user database or its meta database. Every method reads the static current
 * project. The first three methods return empty results when no project is open.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORLATIX.Core.VX.LOGIC.VXFilter;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.App.WinCan.VX.LOGIC
{
    public class VXFilterDataProvider : IVXFilterDataProvider
    {

        public List<Core.VX.LOGIC.VXFilter.VXFilterTemplateColumn> GetColumnsForTemplate(Guid template)
        {
            if (TORLATIX.WinCan.WCProject.CurrentProject == null) return new List<VXFilterTemplateColumn>();
            USRCOL[] columns = null;
            // Columns are fetched only when a template section is active; otherwise an empty array
            // leads to the empty-list return below.
            if (TORLATIX.WinCan.WCProject.CurrentProject != null && TORLATIX.WinCan.WCProject.CurrentProject.CurrentTemplateSection != null)
            {
                columns = TORLATIX.WinCan.WCProject.CurrentProject.GetTemplate(template, null, false, "");
            }
            else
            {
                columns = new USRCOL[0];
            }
            if (columns == null || columns.Count() < 1) return new List<VXFilterTemplateColumn>();
            var query = from x in columns
                        select new VXFilterTemplateColumn()
                        {
                            // A null precision becomes 0.
                            Caption = x.COL_Caption,
                            Code = x.COL_Bound_Column,
                            DataSourceName = x.COL_DataSource,
                            Precision = x.COL_Precision.HasValue ? x.COL_Precision.Value : 0

                        };
            return query.ToList();
        }

        public Dictionary<string, string> GetColumnDataSource(string dataSourceName)
        {
            var result = new Dictionary<string, string>();
            if (TORLATIX.WinCan.WCProject.CurrentProject == null) return result;
            // The value list is looked up by name in the user cache entry for the project's user
            // database.
            var items = TORLATIX.WinCan.UserCache.All[TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase].GetValueListItem(dataSourceName).ValueListItems;
            // These flags become true once any data value, or any display text, is seen a second
            // time; null values and null texts both count as empty strings.
            bool differentValues = false;
            bool differentDisplayValue = false;
            var valueList = new List<string>();
            var displayValueList = new List<string>();


            foreach (var item in items)
            {
                string value = item.DataValue == null ? string.Empty : item.DataValue.ToString();
                string displayValue = item.DisplayText ?? string.Empty;
                if (valueList.Contains(value))
                {
                    differentValues = true;
                }
                else
                {
                    valueList.Add(value);
                }
                if (displayValueList.Contains(displayValue))
                {
                    differentDisplayValue = true;
                }
                else
                {
                    displayValueList.Add(displayValue);
                }
            }

            // Repeated data values together with repeated display texts cannot be mapped
            // one-to-one either way, so the call fails.
            if (differentValues && differentDisplayValue)
                throw new Exception(string.Format("Can't get column data source for column {0}. Value list contains values with different value and same display value", dataSourceName));

            // With repeated values, each distinct display text maps to itself: items (1,"A") and
            // (1,"B") give {"A":"A","B":"B"}.
            if (differentValues)
            {
                foreach (var displayValue in displayValueList)
                {
                    result.Add(displayValue, displayValue);
                }
            }
            else
            {
                // With unique values, each value maps to its display text, which may repeat or be
                // null: items (1,"A") and (2,"A") give {"1":"A","2":"A"}.
                foreach (var item in items)
                {
                    string value = item.DataValue == null ? string.Empty : item.DataValue.ToString();
                    result.Add(value, item.DisplayText);
                }
            }

            return result;
        }

        public List<string> GetAvaliableFilterOptions(string query,VXFilterDatabaseType databaseType)
        {
            if (TORLATIX.WinCan.WCProject.CurrentProject == null || string.IsNullOrWhiteSpace(query)) return new List<string>();
            // Only the MW type reads the meta database; any other type uses the user database.
            switch (databaseType)
            {
                case VXFilterDatabaseType.MW:
                    return TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity.ExecuteStoreQuery<string>(query).ToList();
                default:
                    return TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Entity.ExecuteStoreQuery<string>(query).ToList();

            }
        }

        /// <summary>
        /// Based on given creterias finds PK from MW
        /// </summary>
        public List<string> GetPKFromMeta(string tableName, string columnName, string primaryKey, string value, string @operator)
        {
            // The operator is compared case-insensitively, and "like" turns "ab" into "%ab%" so it
            // matches anywhere in the column.
            if (@operator.ToLower() == "like")
            {
                value = string.Format("%{0}%", value);
            }

            // The table, column, key and operator are placed directly into the command text; only
            // the value is passed, as parameter @p0.
            string sqlCommand = string.Format("SELECT {0} FROM {1} WHERE {2} {3} @p0", primaryKey, tableName, columnName, @operator);

            // The key column must hold Guids, because each row is read as a Guid.
            var dataResult = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity.ExecuteStoreQuery<Guid>(sqlCommand, value);

            // Each Guid key is returned in its default string form.
            return dataResult.Select(x => x.ToString())
                                .ToList();
        }
    }
}
