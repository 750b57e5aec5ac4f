using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.Net;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.DataExchange;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Inclination.UI;
using TORLATIX.WinCan.Master;
using TORLATIX.WinCan.Reporting.UI;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.Transfer.UI;
using TORLATIX.WinCan.WebIntegration.UI;
using TORLATIX.WinCan.WinFormsControls;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinCalcManager;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;

namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS
{
	public partial class ObservationCatalogEditor : System.Windows.Forms.UserControl
	{
		private static Dictionary<string, int> secondaryKeyTableIndexes;

		private static object EscapeFilterValue(object value)
		{
			if (value == null)
			{
				return null;
			}
			return value.ToString().Replace("'", "''");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private TORLATIX.WinCan.Business.BaseObjects FindSecondaryKey(TORLATIX.WinCan.Database.CatalogDatabase targetDatabase, string table, System.Data.DataRow byRow)
		{
            TORLATIX.WinCan.Business.BaseObjects result = null;
            string filter;
            TORLATIX.WinCan.Data.EF.CLASS[] classes;
            TORLATIX.WinCan.Data.EF.BASECODE[] baseCodes;
            TORLATIX.WinCan.Data.EF.CHAREXT[] charExts;
            TORLATIX.WinCan.Data.EF.PARAM[] parameters;
            TORLATIX.WinCan.Data.EF.PARAMX[] paramXs;
            TORLATIX.WinCan.Data.EF.PT[] paramTypes;
            TORLATIX.WinCan.Data.EF.CPX[] cpxs;
            TORLATIX.WinCan.Data.EF.CT[] codeTypes;
            TORLATIX.WinCan.Data.EF.DAT[] dataArrayTypes;
            TORLATIX.WinCan.Data.EF.COL[] columns;
            TORLATIX.WinCan.Data.EF.LC[] listClasses;
            TORLATIX.WinCan.Data.EF.LIST[] listItems;
            string tableName = table.ToUpper();
            if(tableName != null)
			{
                if (secondaryKeyTableIndexes == null)
				{
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(24);
                    dictionary.Add(StringDecryptor.GetString(26120), 0);
                    dictionary.Add(StringDecryptor.GetString(26134), 1);
                    dictionary.Add(StringDecryptor.GetString(26154), 2);
                    dictionary.Add(StringDecryptor.GetString(26172), 3);
                    dictionary.Add(StringDecryptor.GetString(26202), 4);
                    dictionary.Add(StringDecryptor.GetString(25488), 5);
                    dictionary.Add(StringDecryptor.GetString(25436), 6);
                    dictionary.Add(StringDecryptor.GetString(30388), 7);
                    dictionary.Add(StringDecryptor.GetString(26186), 8);
                    dictionary.Add(StringDecryptor.GetString(30444), 9);
                    dictionary.Add(StringDecryptor.GetString(30460), 10);
                    dictionary.Add(StringDecryptor.GetString(30476), 11);
                    dictionary.Add(StringDecryptor.GetString(30396), 12);
                    dictionary.Add(StringDecryptor.GetString(30422), 13);
                    dictionary.Add(StringDecryptor.GetString(32860), 14);
                    dictionary.Add(StringDecryptor.GetString(25390), 15);
                    dictionary.Add(StringDecryptor.GetString(25420), 16);
                    dictionary.Add(StringDecryptor.GetString(25460), 17);
                    dictionary.Add(StringDecryptor.GetString(25190), 18);
                    dictionary.Add(StringDecryptor.GetString(25334), 19);
                    dictionary.Add(StringDecryptor.GetString(22284), 20);
                    dictionary.Add(StringDecryptor.GetString(25712), 21);
                    dictionary.Add(StringDecryptor.GetString(25774), 22);
                    dictionary.Add(StringDecryptor.GetString(26000), 23);
                    secondaryKeyTableIndexes = dictionary;
                }
                IDictionary<string, int> tableIndexes = secondaryKeyTableIndexes;
                int num;
                if (tableIndexes.TryGetValue(tableName, out num))
				{
					switch (num)
					{
					case 0:
					    filter = string.Concat(new object[]
					    {
					        StringDecryptor.GetString(32876),
					        EscapeFilterValue(byRow[StringDecryptor.GetString(9790)]),
					        StringDecryptor.GetString(32936),
					        EscapeFilterValue(byRow[StringDecryptor.GetString(9910)]),
					        StringDecryptor.GetString(4116)
					    });
					    classes = targetDatabase.CLASSES(filter, null,  -1,  -1);
						if (classes != null && classes.Length > 0)
						{
							result = targetDatabase.Cast(classes[0]);
						}
						break;
					case 1:
					    filter = string.Concat(new object[]
					    {
					        StringDecryptor.GetString(32990),
					        EscapeFilterValue(byRow[StringDecryptor.GetString(10464)]),
					        StringDecryptor.GetString(33040),
					        EscapeFilterValue(byRow[StringDecryptor.GetString(10632)]),
					        StringDecryptor.GetString(4116)
					    });
					    baseCodes = targetDatabase.BASECODES(filter, null,  -1,  -1);
						if (baseCodes != null && baseCodes.Length > 0)
						{
							result = targetDatabase.Cast(baseCodes[0]);
						}
						break;
					case 2:
						if (byRow[StringDecryptor.GetString(11632)] == DBNull.Value)
						{
						    filter = string.Concat(new object[]
						    {
						        StringDecryptor.GetString(33088),
						        EscapeFilterValue(byRow[StringDecryptor.GetString(11544)]),
						        StringDecryptor.GetString(33144),
						        EscapeFilterValue(byRow[StringDecryptor.GetString(11752)]),
						        StringDecryptor.GetString(4116)
						    });
						}
						else
						{
						    filter = string.Concat(new object[]
						    {
						        StringDecryptor.GetString(33088),
						        EscapeFilterValue(byRow[StringDecryptor.GetString(11544)]),
						        StringDecryptor.GetString(33256),
						        EscapeFilterValue(byRow[StringDecryptor.GetString(11632)]),
						        StringDecryptor.GetString(33326),
						        EscapeFilterValue(byRow[StringDecryptor.GetString(11752)]),
						        StringDecryptor.GetString(4116)
						    });
						}
						charExts = targetDatabase.CHAREXTS(filter, null,  -1,  -1);
						if (charExts != null && charExts.Length > 0)
						{
							result = targetDatabase.Cast(charExts[0]);
						}
						break;
					case 3:
					    filter = string.Concat(new object[]
					    {
					        StringDecryptor.GetString(33374),
					        EscapeFilterValue(byRow[StringDecryptor.GetString(12444)]),
					        StringDecryptor.GetString(33434),
					        EscapeFilterValue(byRow[StringDecryptor.GetString(12480)]),
					        StringDecryptor.GetString(4116)
					    });
						if (byRow[StringDecryptor.GetString(12680)] != DBNull.Value)
						{
						    object obj = filter;
						    filter = string.Concat(new object[]
						    {
						        obj,
						        StringDecryptor.GetString(33502),
						        EscapeFilterValue(byRow[StringDecryptor.GetString(12680)]),
						        StringDecryptor.GetString(4116)
						    });
						}
						else
						{
						    filter += StringDecryptor.GetString(33556);
						}
						if (byRow[StringDecryptor.GetString(13060)] != DBNull.Value)
						{
						    object obj = filter;
						    filter = string.Concat(new object[]
						    {
						        obj,
						        StringDecryptor.GetString(33620),
						        EscapeFilterValue(byRow[StringDecryptor.GetString(13060)]),
						        StringDecryptor.GetString(4116)
						    });
						}
						else
						{
						    filter += StringDecryptor.GetString(33670);
						}
						if (byRow[StringDecryptor.GetString(12724)] != DBNull.Value)
						{
						    object obj = filter;
						    filter = string.Concat(new object[]
						    {
						        obj,
						        StringDecryptor.GetString(33730),
						        EscapeFilterValue(byRow[StringDecryptor.GetString(12724)]),
						        StringDecryptor.GetString(4116)
						    });
						}
						else
						{
						    filter += StringDecryptor.GetString(33784);
						}
					    parameters = targetDatabase.PARAMS(filter, null,  -1,  -1);
						if (parameters != null && parameters.Length > 0)
						{
							result = targetDatabase.Cast(parameters[0]);
						}
						break;
					case 4:
					    filter = string.Concat(StringDecryptor.GetString(33848), EscapeFilterValue(byRow[StringDecryptor.GetString(13828)]), StringDecryptor.GetString(4116));
						if (byRow[StringDecryptor.GetString(13742)] != DBNull.Value)
						{
						    object obj = filter;
						    filter = string.Concat(new object[]
						    {
						        obj,
						        StringDecryptor.GetString(33898),
						        EscapeFilterValue(byRow[StringDecryptor.GetString(13742)]),
						        StringDecryptor.GetString(4116)
						    });
						}
						else
						{
						    filter += StringDecryptor.GetString(33964);
						}
						if (byRow[StringDecryptor.GetString(13774)] != DBNull.Value)
						{
						    object obj = filter;
						    filter = string.Concat(new object[]
						    {
						        obj,
						        StringDecryptor.GetString(34032),
						        EscapeFilterValue(byRow[StringDecryptor.GetString(13774)]),
						        StringDecryptor.GetString(4116)
						    });
						}
						else
						{
						    filter += StringDecryptor.GetString(34096);
						}
					    paramXs = targetDatabase.PARAMXS(filter, null,  -1,  -1);
						if (paramXs != null && paramXs.Length > 0)
						{
							result = targetDatabase.Cast(paramXs[0]);
						}
						break;
					case 5:
					    filter = string.Concat(StringDecryptor.GetString(34162), EscapeFilterValue(byRow[StringDecryptor.GetString(14266)]), StringDecryptor.GetString(34202));
					    paramTypes = targetDatabase.PARAMTYPES(filter, null,  -1,  -1);
						if (paramTypes != null && paramTypes.Length > 0)
						{
							result = targetDatabase.Cast(paramTypes[0]);
						}
						break;
					case 6:
					    filter = string.Concat(new object[]
					    {
					        StringDecryptor.GetString(34208),
					        EscapeFilterValue(byRow[StringDecryptor.GetString(15220)]),
					        StringDecryptor.GetString(34264),
					        EscapeFilterValue(byRow[StringDecryptor.GetString(15252)]),
					        StringDecryptor.GetString(4116)
					    });
					    cpxs = targetDatabase.CPXS(filter, null,  -1,  -1);
						if (cpxs != null && cpxs.Length > 0)
						{
							result = targetDatabase.Cast(cpxs[0]);
						}
						break;
					case 7:
					    filter = string.Concat(new object[]
					    {
					        StringDecryptor.GetString(34334),
					        EscapeFilterValue(byRow[StringDecryptor.GetString(14588)]),
					        StringDecryptor.GetString(34388),
					        EscapeFilterValue(byRow[StringDecryptor.GetString(14618)]),
					        StringDecryptor.GetString(34202)
					    });
					    codeTypes = targetDatabase.CODETYPES(filter, null,  -1,  -1);
						if (codeTypes != null && codeTypes.Length > 0)
						{
							result = targetDatabase.Cast(codeTypes[0]);
						}
						break;
					case 8:
					case 9:
					case 10:
					case 11:
						break;
					case 12:
					case 13:
					case 14:
					case 15:
					case 16:
						break;
					case 17:
					case 18:
					case 19:
						break;
					case 20:
					    filter = string.Concat(StringDecryptor.GetString(34442), EscapeFilterValue(byRow[StringDecryptor.GetString(17434)]), StringDecryptor.GetString(34202));
					    dataArrayTypes = targetDatabase.DATAARRAYTYPES(filter, null,  -1,  -1);
						if (dataArrayTypes != null && dataArrayTypes.Length > 0)
						{
							result = targetDatabase.Cast(dataArrayTypes[0]);
						}
						break;
					case 21:
					    filter = string.Concat(new object[]
					    {
					        StringDecryptor.GetString(34476),
					        EscapeFilterValue(byRow[StringDecryptor.GetString(17868)]),
					        StringDecryptor.GetString(34532),
					        EscapeFilterValue(byRow[StringDecryptor.GetString(17936)]),
					        StringDecryptor.GetString(34598),
					        EscapeFilterValue(byRow[StringDecryptor.GetString(18008)]),
					        StringDecryptor.GetString(4116)
					    });
					    columns = targetDatabase.COLUMNS(filter, null,  -1,  -1);
						if (columns != null && columns.Length > 0)
						{
							result = targetDatabase.Cast(columns[0]);
						}
						break;
					case 22:
					    filter = string.Concat(new object[]
					    {
					        StringDecryptor.GetString(34656),
					        EscapeFilterValue(byRow[StringDecryptor.GetString(15904)]),
					        StringDecryptor.GetString(34710),
					        EscapeFilterValue(byRow[StringDecryptor.GetString(15934)]),
					        StringDecryptor.GetString(4116)
					    });
					    listClasses = targetDatabase.LISTCLASSES(filter, null,  -1,  -1);
						if (listClasses != null && listClasses.Length > 0)
						{
							result = targetDatabase.Cast(listClasses[0]);
						}
						break;
					case 23:
					    filter = string.Concat(new object[]
					    {
					        StringDecryptor.GetString(34766),
					        EscapeFilterValue(byRow[StringDecryptor.GetString(16402)]),
					        StringDecryptor.GetString(34820),
					        EscapeFilterValue(byRow[StringDecryptor.GetString(16570)]),
					        StringDecryptor.GetString(4116)
					    });
						if (string.Concat(byRow[StringDecryptor.GetString(16536)]) != "")
						{
						    object obj = filter;
						    filter = string.Concat(new object[]
						    {
						        obj,
						        StringDecryptor.GetString(34878),
						        EscapeFilterValue(byRow[StringDecryptor.GetString(16536)]),
						        StringDecryptor.GetString(4116)
						    });
						}
					    listItems = targetDatabase.LISTITEMS(filter, null,  -1,  -1);
						if (listItems != null && listItems.Length > 0)
						{
							result = targetDatabase.Cast(listItems[0]);
						}
						break;
					}
				}
			}
			return result;
		}
	}
}
