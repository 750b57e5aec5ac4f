/*
 * Fills the six preset combo boxes on the settings dialog: country, language, standard, template,
 * database and meta database. Each list starts with one placeholder row with an empty value. The
 * rest comes from system database lookups, entity tables or a fixed set of database types. Each
 * combo box is then unbound, cleared and rebound to its new list, with display and value members
 * set to the same two keys.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using static TORLATIX.WinCan.Common.Application.Environment;
using TORLATIX.Data;

namespace TORLATIX.App.WinCan.VX
{
	public partial class SettingsDialog : BaseDialog
	{
		#region FillUp_Presets

		/// <summary>
		/// The attribute keeps the JIT from inlining this method into its callers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void FillUp_Presets()
		{
			// The array is rebuilt before each list and copied by ToList, so every combo box gets
			// its own list, starting with one placeholder row.
			ComboItem<string, string>[] firstItem;

			// The same "select" prompt heads both the country and language lists.
			string selectText = Translation.Alt("TORLATIX.App.WinCan.VX.SettingsDialog", EncryptedStrings.Get(93228), EncryptedStrings.Get(93308));
			// The current connection's database type and server or path are formatted here and
			// passed into databaseText, so the database list's first row shows what is in use now.
			string currentDatabase = string.Format(EncryptedStrings.Get(93360), SystemConnector.InformationEx.DatabaseType, SystemConnector.InformationEx.ServerOrPath);
			string databaseText = Translation.Alt("TORLATIX.App.WinCan.VX.SettingsDialog", EncryptedStrings.Get(93382), EncryptedStrings.Get(93460), currentDatabase);
			string metaDatabaseText = Translation.Alt("TORLATIX.App.WinCan.VX.SettingsDialog", EncryptedStrings.Get(93546), EncryptedStrings.Get(93634));

			firstItem = new ComboItem<string, string>[]
			{
				new ComboItem<string, string>(selectText, string.Empty)
			};

			var countryItems = firstItem.ToList();
			// Each country row is mapped through ToCountryItem and then copied into a
			// string-valued ComboItem with the same display and value.
			var countryTypes = SystemDatabase.TYPES(EncryptedStrings.Get(93726), EncryptedStrings.Get(93778), 0, 0);
			var countries = countryTypes.Select(ToCountryItem);

			foreach (var country in countries)
			{
				countryItems.Add(new ComboItem<string, string>(country.Display, country.Value));
			}

			// DataSource is cleared before Items.Clear because a WinForms ComboBox throws if its
			// Items collection is changed while it is data-bound.
			this.setPresets_Country.DataSource = null;
			this.setPresets_Country.Items.Clear();
			this.setPresets_Country.DataSource = countryItems;
			this.setPresets_Country.DisplayMember = EncryptedStrings.Get(50840);
			this.setPresets_Country.ValueMember = EncryptedStrings.Get(50894);

			firstItem = new ComboItem<string, string>[]
			{
				new ComboItem<string, string>(selectText, string.Empty)
			};

			var languageItems = firstItem.ToList();
			var languageTypes = SystemDatabase.TYPES(EncryptedStrings.Get(93818), EncryptedStrings.Get(93778), 0, 0);
			var languages = languageTypes.Select(ToLanguageItem);

			foreach (var language in languages)
			{
				languageItems.Add(new ComboItem<string, string>(language.Display, language.Value));
			}

			this.setPresets_Language.DataSource = null;
			this.setPresets_Language.Items.Clear();
			this.setPresets_Language.DataSource = languageItems;
			this.setPresets_Language.DisplayMember = EncryptedStrings.Get(50840);
			this.setPresets_Language.ValueMember = EncryptedStrings.Get(50894);

			// The standard and template lists start with a blank row instead of the prompt, so
			// having no selection shows as empty text.
			firstItem = new ComboItem<string, string>[]
			{
				new ComboItem<string, string>(string.Empty, string.Empty)
			};

			var standardItems = firstItem.ToList();
			// AsEnumerable makes the filter and sort run over the enumerated rows. Only rows not
			// marked deleted and of the keyed object type are kept, ordered by country, then
			// language, then custom type.
			var standards = from p in SystemDatabase.Entity.CATDIR.AsEnumerable()
				where (p.CDIR_Deleted == null) && (p.CDIR_ObjectType == EncryptedStrings.Get(7488))
				orderby p.CDIR_Country, p.CDIR_Language, p.CDIR_CustomType
				select p;

			foreach (var standard in standards)
			{
				string format = EncryptedStrings.Get(93870);
				string display;
				string value;

				display = string.Format(format, standard.CDIR_BaseType, standard.CDIR_CustomType, standard.CDIR_Country, standard.CDIR_Language);
				// The value is the row's primary key as a string, so every combo box binds to
				// ComboItem<string, string>.
				value = standard.CDIR_PK.ToString();

				standardItems.Add(new ComboItem<string, string>(display, value));
			}

			this.setPresets_Standard.DataSource = null;
			this.setPresets_Standard.Items.Clear();
			this.setPresets_Standard.DataSource = standardItems;
			this.setPresets_Standard.DisplayMember = EncryptedStrings.Get(50840);
			this.setPresets_Standard.ValueMember = EncryptedStrings.Get(50894);

			firstItem = new ComboItem<string, string>[]
			{
				new ComboItem<string, string>(string.Empty, string.Empty)
			};

			var templateItems = firstItem.ToList();
			// Templates are not sorted, so they appear in the table's enumeration order. Their
			// Guid keys are turned into strings in the loop below.
			var templates = from p in SystemDatabase.Entity.SYSTPL.AsEnumerable()
				where (p.TPL_Deleted == null)
				select new ComboItem<string, System.Guid>(p.TPL_Description, p.TPL_PK);

			foreach (ComboItem<string, System.Guid> template in templates)
			{
				templateItems.Add(new ComboItem<string, string>(template.Display, template.Value.ToString()));
			}

			this.setPresets_Template.DataSource = null;
			this.setPresets_Template.Items.Clear();
			this.setPresets_Template.DataSource = templateItems;
			this.setPresets_Template.DisplayMember = EncryptedStrings.Get(50840);
			this.setPresets_Template.ValueMember = EncryptedStrings.Get(50894);

			firstItem = new ComboItem<string, string>[]
			{
				new ComboItem<string, string>(databaseText, string.Empty)
			};

			var databaseItems = firstItem.ToList();

			// Convert.ToString on an enum gives its member name, so the value stored for the third
			// row is "SQLite".
			databaseItems.Add(new ComboItem<string, string>(EncryptedStrings.Get(93908), Convert.ToString(DatabaseType.SQLServerCE4)));
			databaseItems.Add(new ComboItem<string, string>(EncryptedStrings.Get(93934), Convert.ToString(DatabaseType.SQLServer)));
			databaseItems.Add(new ComboItem<string, string>(EncryptedStrings.Get(93964), Convert.ToString(DatabaseType.SQLite)));

			this.setPresets_Database.DataSource = null;
			this.setPresets_Database.Items.Clear();
			this.setPresets_Database.DataSource = databaseItems;
			this.setPresets_Database.DisplayMember = EncryptedStrings.Get(50840);
			this.setPresets_Database.ValueMember = EncryptedStrings.Get(50894);

			firstItem = new ComboItem<string, string>[]
			{
				new ComboItem<string, string>(metaDatabaseText, string.Empty)
			};

			var metaDatabaseItems = firstItem.ToList();
			// Meta databases show their MDIR_Key as text and use their Guid primary key, as a
			// string, for the value.
			var metaDatabases = from p in SystemDatabase.Entity.METADIR.AsEnumerable()
						where (p.MDIR_Deleted == null)
						select new ComboItem<string, System.Guid>(p.MDIR_Key, p.MDIR_PK);

			foreach (ComboItem<string, System.Guid> metaDatabase in metaDatabases)
			{
				metaDatabaseItems.Add(new ComboItem<string, string>(metaDatabase.Display, metaDatabase.Value.ToString()));
			}

			this.setPresets_MetaDatabase.DataSource = null;
			this.setPresets_MetaDatabase.Items.Clear();
			this.setPresets_MetaDatabase.DataSource = metaDatabaseItems;
			this.setPresets_MetaDatabase.DisplayMember = EncryptedStrings.Get(50840);
			this.setPresets_MetaDatabase.ValueMember = EncryptedStrings.Get(50894);
		}

        #endregion FillUp_Presets
	}
}
