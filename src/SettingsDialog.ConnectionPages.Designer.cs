namespace TORLATIX.App.WinCan.VX
{
    using TORLATIX.Core.UI;
    using TORLATIX.App.WinCan.VX.Properties;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class SettingsDialog : BaseDialog
    {
        #region " Windows Forms Designer automatically generated"

        /// <summary>
        /// Third part of the designer setup; NoInlining keeps the runtime from merging this long
        /// method into its caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponentPart3()
        {

            // gridThematicMapsMapping
            //
            this.gridThematicMapsMapping.DisplayLayout.Override.SelectTypeCell = SelectType.None;
            this.gridThematicMapsMapping.DisplayLayout.Override.SelectTypeCol = SelectType.None;
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            appearance5.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gridThematicMapsMapping.DisplayLayout.Override.TemplateAddRowAppearance = appearance5;
            this.gridThematicMapsMapping.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
            this.gridThematicMapsMapping.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            this.gridThematicMapsMapping.Font = new Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gridThematicMapsMapping.Location = new System.Drawing.Point(8, 8);
            this.gridThematicMapsMapping.Margin = new System.Windows.Forms.Padding(4);
            this.gridThematicMapsMapping.Name = "gridThematicMapsMapping";
            this.gridThematicMapsMapping.Size = new Size(608, 308);
            this.gridThematicMapsMapping.TabIndex = 22;
            this.gridThematicMapsMapping.Text = "Themenkartierung";
            // 
            // ultraTabPageControl7
            //
            this.ultraTabPageControl7.Controls.Add(this.group0701);
            this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl7.Name = "ultraTabPageControl7";
            this.ultraTabPageControl7.Size = new System.Drawing.Size(638, 514);
            //
            // group0701
            //
            this.group0701.Controls.Add(this.panel8);
            this.group0701.Dock = System.Windows.Forms.DockStyle.Top;
            this.group0701.Location = new System.Drawing.Point(0, 0);
            this.group0701.Name = "group0701";
            this.group0701.Size = new System.Drawing.Size(638, 220);
            this.group0701.TabIndex = 1;
            this.group0701.Text = "Projektpressets";
            this.group0701.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            //
            // panel8
            //
            this.panel8.Controls.Add(this.setPresets_NewProjectsPublic);
            this.panel8.Controls.Add(this.setPresets_MetaDatabase);
            this.panel8.Controls.Add(this.lblPresets_MetaDatabase);
            this.panel8.Controls.Add(this.setPresets_ProjectsRoot);
            this.panel8.Controls.Add(this.lblPresets_ProjectsRoot);
            this.panel8.Controls.Add(this.setPresets_Database);
            this.panel8.Controls.Add(this.lblPresets_Database);
            this.panel8.Controls.Add(this.setPresets_Template);
            this.panel8.Controls.Add(this.lblPresets_Template);
            this.panel8.Controls.Add(this.setPresets_Standard);
            this.panel8.Controls.Add(lblPresets_Standard);
            this.panel8.Controls.Add(this.setPresets_Language);
            this.panel8.Controls.Add(lblPresets_Language);
            this.panel8.Controls.Add(this.setPresets_Country);
            this.panel8.Controls.Add(lblPresets_Country);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(3, 16);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(632, 201);
            this.panel8.TabIndex = 0;
            //
            // setPresets_NewProjectsPublic
            //
            this.setPresets_NewProjectsPublic.AutoSize = true;
            this.setPresets_NewProjectsPublic.Location = new System.Drawing.Point(220, 176);
            this.setPresets_NewProjectsPublic.Name = "setPresets_NewProjectsPublic";
            this.setPresets_NewProjectsPublic.Size = new System.Drawing.Size(136, 17);
            this.setPresets_NewProjectsPublic.TabIndex = 48;
            this.setPresets_NewProjectsPublic.Text = "Neue Projekte immer Öffentlich";
            this.setPresets_NewProjectsPublic.UseVisualStyleBackColor = true;
            //
            // setPresets_MetaDatabase
            //
            this.setPresets_MetaDatabase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setPresets_MetaDatabase.FormattingEnabled = true;
            this.setPresets_MetaDatabase.Location = new System.Drawing.Point(220, 128);
            this.setPresets_MetaDatabase.Name = "setPresets_MetaDatabase";
            this.setPresets_MetaDatabase.Size = new System.Drawing.Size(396, 21);
            this.setPresets_MetaDatabase.TabIndex = 47;
            //
            // lblPresets_MetaDatabse
            //
            this.lblPresets_MetaDatabase.AutoSize = true;
            this.lblPresets_MetaDatabase.Location = new System.Drawing.Point(12, 132);
            this.lblPresets_MetaDatabase.Name = "lblPresets_MetaDatabse";
            this.lblPresets_MetaDatabase.Size = new System.Drawing.Size(78, 13);
            this.lblPresets_MetaDatabase.TabIndex = 46;
            this.lblPresets_MetaDatabase.Text = "Metadatenbank:";
            //
            // setPresets_ProjectsRoot
            //
            this.setPresets_ProjectsRoot.Location = new System.Drawing.Point(220, 152);
            this.setPresets_ProjectsRoot.Name = "setPresets_ProjectsRoot";
            this.setPresets_ProjectsRoot.Size = new System.Drawing.Size(396, 20);
            this.setPresets_ProjectsRoot.TabIndex = 45;
            //
            // lblPresets_ProjectsRoot
            //
            this.lblPresets_ProjectsRoot.AutoSize = true;
            this.lblPresets_ProjectsRoot.Location = new System.Drawing.Point(12, 156);
            this.lblPresets_ProjectsRoot.Name = "lblPresets_ProjectsRoot";
            this.lblPresets_ProjectsRoot.Size = new System.Drawing.Size(95, 13);
            this.lblPresets_ProjectsRoot.TabIndex = 44;
            this.lblPresets_ProjectsRoot.Text = "Projektverzeichnis:";
            //
            // setPresets_Database
            //
            this.setPresets_Database.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setPresets_Database.FormattingEnabled = true;
            this.setPresets_Database.Location = new System.Drawing.Point(220, 104);
            this.setPresets_Database.Name = "setPresets_Database";
            this.setPresets_Database.Size = new System.Drawing.Size(396, 21);
            this.setPresets_Database.TabIndex = 43;
            //
            // lblPresets_Database
            //
            this.lblPresets_Database.AutoSize = true;
            this.lblPresets_Database.Location = new System.Drawing.Point(12, 108);
            this.lblPresets_Database.Name = "lblPresets_Database";
            this.lblPresets_Database.Size = new System.Drawing.Size(110, 13);
            this.lblPresets_Database.TabIndex = 42;
            this.lblPresets_Database.Text = "Projektdatenbank:";
            //
            // setPresets_Template
            //
            this.setPresets_Template.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setPresets_Template.FormattingEnabled = true;
            this.setPresets_Template.Location = new System.Drawing.Point(220, 80);
            this.setPresets_Template.Name = "setPresets_Template";
            this.setPresets_Template.Size = new System.Drawing.Size(396, 21);
            this.setPresets_Template.TabIndex = 41;
            //
            // lblPresets_Template
            //
            this.lblPresets_Template.AutoSize = true;
            this.lblPresets_Template.Location = new System.Drawing.Point(12, 84);
            this.lblPresets_Template.Name = "lblPresets_Template";
            this.lblPresets_Template.Size = new System.Drawing.Size(51, 13);
            this.lblPresets_Template.TabIndex = 40;
            this.lblPresets_Template.Text = "Templates";
            //
            // setPresets_Standard
            //
            this.setPresets_Standard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setPresets_Standard.FormattingEnabled = true;
            this.setPresets_Standard.Location = new System.Drawing.Point(220, 56);
            this.setPresets_Standard.Name = "setPresets_Standard";
            this.setPresets_Standard.Size = new System.Drawing.Size(396, 21);
            this.setPresets_Standard.TabIndex = 39;
            //
            // lblPresets_Standard
            //
            this.lblPresets_Standard.AutoSize = true;
            this.lblPresets_Standard.Location = new System.Drawing.Point(12, 60);
            this.lblPresets_Standard.Name = "lblPresets_Standard";
            this.lblPresets_Standard.Size = new System.Drawing.Size(50, 13);
            this.lblPresets_Standard.TabIndex = 38;
            this.lblPresets_Standard.Text = "Standard:";
            //
            // setPresets_Language
            //
            this.setPresets_Language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setPresets_Language.FormattingEnabled = true;
            this.setPresets_Language.Location = new System.Drawing.Point(220, 32);
            this.setPresets_Language.Name = "setPresets_Language";
            this.setPresets_Language.Size = new System.Drawing.Size(396, 21);
            this.setPresets_Language.TabIndex = 37;
            //
            // lblPresets_Language
            //
            this.lblPresets_Language.AutoSize = true;
            this.lblPresets_Language.Location = new System.Drawing.Point(12, 36);
            this.lblPresets_Language.Name = "lblPresets_Language";
            this.lblPresets_Language.Size = new System.Drawing.Size(55, 13);
            this.lblPresets_Language.TabIndex = 36;
            this.lblPresets_Language.Text = "Sprache:";
            //
            // setPresets_Country
            //
            this.setPresets_Country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setPresets_Country.FormattingEnabled = true;
            this.setPresets_Country.Location = new System.Drawing.Point(220, 8);
            this.setPresets_Country.Name = "setPresets_Country";
            this.setPresets_Country.Size = new System.Drawing.Size(396, 21);
            this.setPresets_Country.TabIndex = 35;
            //
            // lblPresets_Country
            //
            this.lblPresets_Country.AutoSize = true;
            this.lblPresets_Country.Location = new System.Drawing.Point(12, 12);
            this.lblPresets_Country.Name = "lblPresets_Country";
            this.lblPresets_Country.Size = new System.Drawing.Size(43, 13);
            this.lblPresets_Country.TabIndex = 12;
            this.lblPresets_Country.Text = "Land:";
            //
            // ultraTabPageControl18
            //
            this.ultraTabPageControl18.Controls.Add(this.group0801);
            this.ultraTabPageControl18.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl18.Name = "ultraTabPageControl18";
            this.ultraTabPageControl18.Size = new System.Drawing.Size(638, 514);
            // 
            // group0801
            // 
            this.group0801.Controls.Add(this.panel10);
            this.group0801.Dock = System.Windows.Forms.DockStyle.Top;
            this.group0801.Location = new System.Drawing.Point(0, 0);
            this.group0801.Name = "group0801";
            this.group0801.Size = new System.Drawing.Size(638, 330);
            this.group0801.TabIndex = 0;
            this.group0801.Text = "City-Works Datenbankverbindungen";
            this.group0801.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            //
            // panel10
            //
            this.panel10.Controls.Add(this.groupDatabaseConnectionCityWorks_ExportSettings);
            this.panel10.Controls.Add(this.groupDatabaseConnectionCityWorks_GeoDatabase);
            this.panel10.Controls.Add(this.cmdDatabaseConnectionsCityWorks_Test);
            this.panel10.Controls.Add(this.lblDatabaseConnectionCityWorks_Database);
            this.panel10.Controls.Add(this.setDatabaseConnectionCityWorks_Database);
            this.panel10.Controls.Add(this.setDatabaseConnectionsCityWorks_Integrated);
            this.panel10.Controls.Add(this.DatabaseConnectionCityWorks_Password);
            this.panel10.Controls.Add(this.setDatabaseConnectionCityWorks_User);
            this.panel10.Controls.Add(this.setDatabaseConnectionCityWorks_Server);
            this.panel10.Controls.Add(this.lblDatabaseConnectionCityWorks_Password);
            this.panel10.Controls.Add(this.lblDatabaseConnectionCityWorks_User);
            this.panel10.Controls.Add(this.lblDatabaseConnectionCityWorks_Address);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.Location = new System.Drawing.Point(3, 16);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(632, 311);
            this.panel10.TabIndex = 0;
            //
            // groupDatabaseConnectionCityWorks_WriteBack
            //
            this.groupDatabaseConnectionCityWorks_ExportSettings.Controls.Add(this.lblDatabaseConnectionCityWorks_ExportTemplate);
            this.groupDatabaseConnectionCityWorks_ExportSettings.Controls.Add(this.lblDatabaseConnectionCityWorks_ExportOperator);
            this.groupDatabaseConnectionCityWorks_ExportSettings.Controls.Add(this.setDatabaseConnectionCityWorks_ExportTemplate);
            this.groupDatabaseConnectionCityWorks_ExportSettings.Controls.Add(this.setDatabaseConnectionCityWorks_ExportOperator);
            this.groupDatabaseConnectionCityWorks_ExportSettings.Enabled = false;
            this.groupDatabaseConnectionCityWorks_ExportSettings.Location = new System.Drawing.Point(7, 238);
            this.groupDatabaseConnectionCityWorks_ExportSettings.Name = "groupDatabaseConnectionCityWorks_WriteBack";
            this.groupDatabaseConnectionCityWorks_ExportSettings.Size = new System.Drawing.Size(612, 70);
            this.groupDatabaseConnectionCityWorks_ExportSettings.TabIndex = 15;
            this.groupDatabaseConnectionCityWorks_ExportSettings.TabStop = false;
            this.groupDatabaseConnectionCityWorks_ExportSettings.Text = "Exportprofil";
            //
            // lblDatabaseConnectionCityWorks_ExportTemplate
            //
            this.lblDatabaseConnectionCityWorks_ExportTemplate.Location = new System.Drawing.Point(41, 44);
            this.lblDatabaseConnectionCityWorks_ExportTemplate.Name = "lblDatabaseConnectionCityWorks_ExportTemplate";
            this.lblDatabaseConnectionCityWorks_ExportTemplate.Size = new System.Drawing.Size(119, 20);
            this.lblDatabaseConnectionCityWorks_ExportTemplate.TabIndex = 3;
            this.lblDatabaseConnectionCityWorks_ExportTemplate.Text = "Template:";
            //
            // lblDatabaseConnectionCityWorks_ExportOperator
            //
            this.lblDatabaseConnectionCityWorks_ExportOperator.Location = new System.Drawing.Point(41, 20);
            this.lblDatabaseConnectionCityWorks_ExportOperator.Name = "lblDatabaseConnectionCityWorks_ExportOperator";
            this.lblDatabaseConnectionCityWorks_ExportOperator.Size = new System.Drawing.Size(119, 18);
            this.lblDatabaseConnectionCityWorks_ExportOperator.TabIndex = 2;
            this.lblDatabaseConnectionCityWorks_ExportOperator.Text = "Operator:";
            //
            // setDatabaseConnectionCityWorks_ExportTemplate
            //
            this.setDatabaseConnectionCityWorks_ExportTemplate.Location = new System.Drawing.Point(166, 43);
            this.setDatabaseConnectionCityWorks_ExportTemplate.Name = "setDatabaseConnectionCityWorks_ExportTemplate";
            this.setDatabaseConnectionCityWorks_ExportTemplate.Size = new System.Drawing.Size(341, 21);
            this.setDatabaseConnectionCityWorks_ExportTemplate.TabIndex = 1;
            //
            // setDatabaseConnectionCityWorks_ExportOperator
            //
            this.setDatabaseConnectionCityWorks_ExportOperator.Location = new System.Drawing.Point(166, 16);
            this.setDatabaseConnectionCityWorks_ExportOperator.Name = "setDatabaseConnectionCityWorks_ExportOperator";
            this.setDatabaseConnectionCityWorks_ExportOperator.Size = new System.Drawing.Size(341, 21);
            this.setDatabaseConnectionCityWorks_ExportOperator.TabIndex = 0;
            //
            // groupDatabaseConnectionCityWorks_GeoDatabase
            //
            this.groupDatabaseConnectionCityWorks_GeoDatabase.Controls.Add(this.lblDatabaseConnectionCityWorks_FeatureClass);
            this.groupDatabaseConnectionCityWorks_GeoDatabase.Controls.Add(this.lblDatabaseConnectionCityWorks_GeoDatabase);
            this.groupDatabaseConnectionCityWorks_GeoDatabase.Controls.Add(this.cmdDatabaseConnectionsCityWorks_FeatureClass);
            this.groupDatabaseConnectionCityWorks_GeoDatabase.Controls.Add(this.setDatabaseConnectionCityWorks_GeoDatabase);
            this.groupDatabaseConnectionCityWorks_GeoDatabase.Controls.Add(this.setDatabaseConnectionCityWorks_FeatureClass);
            this.groupDatabaseConnectionCityWorks_GeoDatabase.Controls.Add(this.cmdDatabaseConnectionsCityWorks_GeoDatabase);
            this.groupDatabaseConnectionCityWorks_GeoDatabase.Enabled = false;
            this.groupDatabaseConnectionCityWorks_GeoDatabase.Location = new System.Drawing.Point(7, 168);
            this.groupDatabaseConnectionCityWorks_GeoDatabase.Name = "groupDatabaseConnectionCityWorks_GeoDatabase";
            this.groupDatabaseConnectionCityWorks_GeoDatabase.Size = new System.Drawing.Size(612, 68);
            this.groupDatabaseConnectionCityWorks_GeoDatabase.TabIndex = 14;
            this.groupDatabaseConnectionCityWorks_GeoDatabase.TabStop = false;
            this.groupDatabaseConnectionCityWorks_GeoDatabase.Text = "Ablaufplansystem";
            //
            // lblDatabaseConnectionCityWorks_FeatureClass
            //
            this.lblDatabaseConnectionCityWorks_FeatureClass.AutoSize = true;
            this.lblDatabaseConnectionCityWorks_FeatureClass.Location = new System.Drawing.Point(38, 46);
            this.lblDatabaseConnectionCityWorks_FeatureClass.Name = "lblDatabaseConnectionCityWorks_FeatureClass";
            this.lblDatabaseConnectionCityWorks_FeatureClass.Size = new System.Drawing.Size(70, 13);
            this.lblDatabaseConnectionCityWorks_FeatureClass.TabIndex = 15;
            this.lblDatabaseConnectionCityWorks_FeatureClass.Text = "Speichertabelle (read)";
            //
            // lblDatabaseConnectionCityWorks_GeoDatabase
            //
            this.lblDatabaseConnectionCityWorks_GeoDatabase.AutoSize = true;
            this.lblDatabaseConnectionCityWorks_GeoDatabase.Location = new System.Drawing.Point(38, 21);
            this.lblDatabaseConnectionCityWorks_GeoDatabase.Name = "lblDatabaseConnectionCityWorks_GeoDatabase";
            this.lblDatabaseConnectionCityWorks_GeoDatabase.Size = new System.Drawing.Size(53, 13);
            this.lblDatabaseConnectionCityWorks_GeoDatabase.TabIndex = 14;
            this.lblDatabaseConnectionCityWorks_GeoDatabase.Text = "Intergraph";
            //
            // cmdDatabaseConnectionsCityWorks_FeatureClass
            //
            this.cmdDatabaseConnectionsCityWorks_FeatureClass.Location = new System.Drawing.Point(170, 37);
            this.cmdDatabaseConnectionsCityWorks_FeatureClass.Name = "cmdDatabaseConnectionsCityWorks_FeatureClass";
            this.cmdDatabaseConnectionsCityWorks_FeatureClass.Size = new System.Drawing.Size(30, 23);
            this.cmdDatabaseConnectionsCityWorks_FeatureClass.TabIndex = 13;
            this.cmdDatabaseConnectionsCityWorks_FeatureClass.Text = "...";
            this.cmdDatabaseConnectionsCityWorks_FeatureClass.UseVisualStyleBackColor = true;
            //
            // setDatabaseConnectionCityWorks_GeoDatabase
            //
            this.setDatabaseConnectionCityWorks_GeoDatabase.Location = new System.Drawing.Point(203, 14);
            this.setDatabaseConnectionCityWorks_GeoDatabase.Name = "setDatabaseConnectionCityWorks_GeoDatabase";
            this.setDatabaseConnectionCityWorks_GeoDatabase.ReadOnly = true;
            this.setDatabaseConnectionCityWorks_GeoDatabase.Size = new System.Drawing.Size(304, 20);
            this.setDatabaseConnectionCityWorks_GeoDatabase.TabIndex = 10;
            //
            // setDatabaseConnectionCityWorks_FeatureClass
            //
            this.setDatabaseConnectionCityWorks_FeatureClass.Location = new System.Drawing.Point(203, 39);
            this.setDatabaseConnectionCityWorks_FeatureClass.Name = "setDatabaseConnectionCityWorks_FeatureClass";
            this.setDatabaseConnectionCityWorks_FeatureClass.ReadOnly = true;
            this.setDatabaseConnectionCityWorks_FeatureClass.Size = new System.Drawing.Size(304, 20);
            this.setDatabaseConnectionCityWorks_FeatureClass.TabIndex = 11;
            //
            // cmdDatabaseConnectionsCityWorks_GeoDatabase
            //
            this.cmdDatabaseConnectionsCityWorks_GeoDatabase.Location = new System.Drawing.Point(170, 12);
            this.cmdDatabaseConnectionsCityWorks_GeoDatabase.Name = "cmdDatabaseConnectionsCityWorks_GeoDatabase";
            this.cmdDatabaseConnectionsCityWorks_GeoDatabase.Size = new System.Drawing.Size(30, 23);
            this.cmdDatabaseConnectionsCityWorks_GeoDatabase.TabIndex = 12;
            this.cmdDatabaseConnectionsCityWorks_GeoDatabase.Text = "...";
            this.cmdDatabaseConnectionsCityWorks_GeoDatabase.UseVisualStyleBackColor = true;
            //
            // cmdDatabaseConnectionsCityWorks_Test
            //
            this.cmdDatabaseConnectionsCityWorks_Test.Location = new System.Drawing.Point(140, 136);
            this.cmdDatabaseConnectionsCityWorks_Test.Name = "cmdDatabaseConnectionsCityWorks_Test";
            this.cmdDatabaseConnectionsCityWorks_Test.Size = new System.Drawing.Size(140, 23);
            this.cmdDatabaseConnectionsCityWorks_Test.TabIndex = 9;
            this.cmdDatabaseConnectionsCityWorks_Test.Text = "Testen";
            this.cmdDatabaseConnectionsCityWorks_Test.UseVisualStyleBackColor = true;
            //
            // lblDatabaseConnectionCityWorks_Database
            //
            this.lblDatabaseConnectionCityWorks_Database.AutoSize = true;
            this.lblDatabaseConnectionCityWorks_Database.Location = new System.Drawing.Point(4, 36);
            this.lblDatabaseConnectionCityWorks_Database.Name = "lblDatabaseConnectionCityWorks_Database";
            this.lblDatabaseConnectionCityWorks_Database.Size = new System.Drawing.Size(82, 13);
            this.lblDatabaseConnectionCityWorks_Database.TabIndex = 8;
            this.lblDatabaseConnectionCityWorks_Database.Text = "Metadatenbank";
            //
            // setDatabaseConnectionCityWorks_Database
            //
            this.setDatabaseConnectionCityWorks_Database.Location = new System.Drawing.Point(140, 33);
            this.setDatabaseConnectionCityWorks_Database.Name = "setDatabaseConnectionCityWorks_Database";
            this.setDatabaseConnectionCityWorks_Database.Size = new System.Drawing.Size(374, 20);
            this.setDatabaseConnectionCityWorks_Database.TabIndex = 4;
            //
            // setDatabaseConnectionsCityWorks_Integrated
            //
            this.setDatabaseConnectionsCityWorks_Integrated.AutoSize = true;
            this.setDatabaseConnectionsCityWorks_Integrated.Location = new System.Drawing.Point(140, 113);
            this.setDatabaseConnectionsCityWorks_Integrated.Name = "setDatabaseConnectionsCityWorks_Integrated";
            this.setDatabaseConnectionsCityWorks_Integrated.Size = new System.Drawing.Size(140, 17);
            this.setDatabaseConnectionsCityWorks_Integrated.TabIndex = 7;
            this.setDatabaseConnectionsCityWorks_Integrated.Text = "Sicherheit integrieren:";
            this.setDatabaseConnectionsCityWorks_Integrated.UseVisualStyleBackColor = true;
            //
            // DatabaseConnectionCityWorks_Password
            //
            this.DatabaseConnectionCityWorks_Password.Location = new System.Drawing.Point(140, 86);
            this.DatabaseConnectionCityWorks_Password.Name = "DatabaseConnectionCityWorks_Password";
            this.DatabaseConnectionCityWorks_Password.PasswordChar = '*';
            this.DatabaseConnectionCityWorks_Password.Size = new System.Drawing.Size(374, 20);
            this.DatabaseConnectionCityWorks_Password.TabIndex = 6;
            //
            // setDatabaseConnectionCityWorks_User
            //
            this.setDatabaseConnectionCityWorks_User.Location = new System.Drawing.Point(140, 59);
            this.setDatabaseConnectionCityWorks_User.Name = "setDatabaseConnectionCityWorks_User";
            this.setDatabaseConnectionCityWorks_User.Size = new System.Drawing.Size(374, 20);
            this.setDatabaseConnectionCityWorks_User.TabIndex = 5;
            //
            // setDatabaseConnectionCityWorks_Server
            //
            this.setDatabaseConnectionCityWorks_Server.Location = new System.Drawing.Point(140, 6);
            this.setDatabaseConnectionCityWorks_Server.Name = "setDatabaseConnectionCityWorks_Server";
            this.setDatabaseConnectionCityWorks_Server.Size = new System.Drawing.Size(374, 20);
            this.setDatabaseConnectionCityWorks_Server.TabIndex = 3;
            //
            // lblDatabaseConnectionCityWorks_Password
            //
            this.lblDatabaseConnectionCityWorks_Password.AutoSize = true;
            this.lblDatabaseConnectionCityWorks_Password.Location = new System.Drawing.Point(4, 89);
            this.lblDatabaseConnectionCityWorks_Password.Name = "lblDatabaseConnectionCityWorks_Password";
            this.lblDatabaseConnectionCityWorks_Password.Size = new System.Drawing.Size(77, 13);
            this.lblDatabaseConnectionCityWorks_Password.TabIndex = 2;
            this.lblDatabaseConnectionCityWorks_Password.Text = "Kennwort (AD):";
            //
            // lblDatabaseConnectionCityWorks_User
            //
            this.lblDatabaseConnectionCityWorks_User.AutoSize = true;
            this.lblDatabaseConnectionCityWorks_User.Location = new System.Drawing.Point(4, 61);
            this.lblDatabaseConnectionCityWorks_User.Name = "lblDatabaseConnectionCityWorks_User";
            this.lblDatabaseConnectionCityWorks_User.Size = new System.Drawing.Size(54, 13);
            this.lblDatabaseConnectionCityWorks_User.TabIndex = 1;
            this.lblDatabaseConnectionCityWorks_User.Text = "Benutzer:";
            //
            // lblDatabaseConnectionCityWorks_Address
            //
            this.lblDatabaseConnectionCityWorks_Address.AutoSize = true;
            this.lblDatabaseConnectionCityWorks_Address.Location = new System.Drawing.Point(4, 9);
            this.lblDatabaseConnectionCityWorks_Address.Name = "lblDatabaseConnectionCityWorks_Address";
            this.lblDatabaseConnectionCityWorks_Address.Size = new System.Drawing.Size(38, 13);
            this.lblDatabaseConnectionCityWorks_Address.TabIndex = 0;
            this.lblDatabaseConnectionCityWorks_Address.Text = "Server:";
            // 
            // ultraTabPageControl19
            // 
            this.ultraTabPageControl19.Controls.Add(this.group0901);
            this.ultraTabPageControl19.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl19.Name = "ultraTabPageControl19";
            this.ultraTabPageControl19.Size = new System.Drawing.Size(638, 514);
            // 
            // group0901
            // 
            this.group0901.Controls.Add(this.panel11);
            this.group0901.Dock = System.Windows.Forms.DockStyle.Top;
            this.group0901.Location = new System.Drawing.Point(0, 0);
            this.group0901.Name = "group0901";
            this.group0901.Size = new System.Drawing.Size(638, 181);
            this.group0901.TabIndex = 1;
            this.group0901.Text = "Citiplaner Datenbankverbindungen";
            this.group0901.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            this.group0901.Visible = false;
            //
            // panel11
            //
            this.panel11.Controls.Add(this.cmdDatabaseConnectionsCiti_DataPath);
            this.panel11.Controls.Add(this.cmdDatabaseConnectionsCiti_Test);
            this.panel11.Controls.Add(this.setDatabaseConnectionCiti_Dat);
            this.panel11.Controls.Add(this.DatabaseConnectionCiti_Password);
            this.panel11.Controls.Add(this.setDatabaseConnectionCiti_User);
            this.panel11.Controls.Add(this.setDatabaseConnectionCiti_Server);
            this.panel11.Controls.Add(this.lblDatabaseConnectionCiti_DataPath);
            this.panel11.Controls.Add(this.lblDatabaseConnectionCiti_Password);
            this.panel11.Controls.Add(this.lblDatabaseConnectionCiti_User);
            this.panel11.Controls.Add(this.lblDatabaseConnectionCiti_Server);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel11.Location = new System.Drawing.Point(3, 16);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(632, 162);
            this.panel11.TabIndex = 0;
            //
            // cmdDatabaseConnectionsCiti_DataPath
            //
            this.cmdDatabaseConnectionsCiti_DataPath.Location = new System.Drawing.Point(140, 106);
            this.cmdDatabaseConnectionsCiti_DataPath.Name = "cmdDatabaseConnectionsCiti_DataPath";
            this.cmdDatabaseConnectionsCiti_DataPath.Size = new System.Drawing.Size(30, 23);
            this.cmdDatabaseConnectionsCiti_DataPath.TabIndex = 11;
            this.cmdDatabaseConnectionsCiti_DataPath.Text = "...";
            this.cmdDatabaseConnectionsCiti_DataPath.UseVisualStyleBackColor = true;
            //
            // cmdDatabaseConnectionsCiti_Test
            //
            this.cmdDatabaseConnectionsCiti_Test.Location = new System.Drawing.Point(140, 80);
            this.cmdDatabaseConnectionsCiti_Test.Name = "cmdDatabaseConnectionsCiti_Test";
            this.cmdDatabaseConnectionsCiti_Test.Size = new System.Drawing.Size(110, 23);
            this.cmdDatabaseConnectionsCiti_Test.TabIndex = 10;
            this.cmdDatabaseConnectionsCiti_Test.Text = "Testen";
            this.cmdDatabaseConnectionsCiti_Test.UseVisualStyleBackColor = true;
            //
            // setDatabaseConnectionCiti_Dat
            //
            this.setDatabaseConnectionCiti_Dat.Location = new System.Drawing.Point(173, 108);
            this.setDatabaseConnectionCiti_Dat.Name = "setDatabaseConnectionCiti_Dat";
            this.setDatabaseConnectionCiti_Dat.Size = new System.Drawing.Size(341, 20);
            this.setDatabaseConnectionCiti_Dat.TabIndex = 8;
            //
            // DatabaseConnectionCiti_Password
            //
            this.DatabaseConnectionCiti_Password.Location = new System.Drawing.Point(140, 56);
            this.DatabaseConnectionCiti_Password.Name = "DatabaseConnectionCiti_Password";
            this.DatabaseConnectionCiti_Password.PasswordChar = '*';
            this.DatabaseConnectionCiti_Password.Size = new System.Drawing.Size(374, 20);
            this.DatabaseConnectionCiti_Password.TabIndex = 7;
            //
            // setDatabaseConnectionCiti_User
            //
            this.setDatabaseConnectionCiti_User.Location = new System.Drawing.Point(140, 30);
            this.setDatabaseConnectionCiti_User.Name = "setDatabaseConnectionCiti_User";
            this.setDatabaseConnectionCiti_User.Size = new System.Drawing.Size(374, 20);
            this.setDatabaseConnectionCiti_User.TabIndex = 6;
            //
            // setDatabaseConnectionCiti_Server
            //
            this.setDatabaseConnectionCiti_Server.Location = new System.Drawing.Point(140, 4);
            this.setDatabaseConnectionCiti_Server.Name = "setDatabaseConnectionCiti_Server";
            this.setDatabaseConnectionCiti_Server.Size = new System.Drawing.Size(374, 20);
            this.setDatabaseConnectionCiti_Server.TabIndex = 5;
            //
            // lblDatabaseConnectionCiti_DataPath
            //
            this.lblDatabaseConnectionCiti_DataPath.AutoSize = true;
            this.lblDatabaseConnectionCiti_DataPath.Location = new System.Drawing.Point(3, 111);
            this.lblDatabaseConnectionCiti_DataPath.Name = "lblDatabaseConnectionCiti_DataPath";
            this.lblDatabaseConnectionCiti_DataPath.Size = new System.Drawing.Size(131, 13);
            this.lblDatabaseConnectionCiti_DataPath.TabIndex = 3;
            this.lblDatabaseConnectionCiti_DataPath.Text = "Datenverzeichnis Citiplaner";
            //
            // lblDatabaseConnectionCiti_Password
            //
            this.lblDatabaseConnectionCiti_Password.AutoSize = true;
            this.lblDatabaseConnectionCiti_Password.Location = new System.Drawing.Point(3, 59);
            this.lblDatabaseConnectionCiti_Password.Name = "lblDatabaseConnectionCiti_Password";
            this.lblDatabaseConnectionCiti_Password.Size = new System.Drawing.Size(133, 13);
            this.lblDatabaseConnectionCiti_Password.TabIndex = 2;
            this.lblDatabaseConnectionCiti_Password.Text = "Kennwort Citiplaner (SQL):";
            //
            // lblDatabaseConnectionCiti_User
            //
            this.lblDatabaseConnectionCiti_User.AutoSize = true;
            this.lblDatabaseConnectionCiti_User.Location = new System.Drawing.Point(4, 32);
            this.lblDatabaseConnectionCiti_User.Name = "lblDatabaseConnectionCiti_User";
            this.lblDatabaseConnectionCiti_User.Size = new System.Drawing.Size(109, 13);
            this.lblDatabaseConnectionCiti_User.TabIndex = 1;
            this.lblDatabaseConnectionCiti_User.Text = "Benutzer Citiplaner (SQL):";
            //
            // lblDatabaseConnectionCiti_Server
            //
            this.lblDatabaseConnectionCiti_Server.AutoSize = true;
            this.lblDatabaseConnectionCiti_Server.Location = new System.Drawing.Point(4, 6);
            this.lblDatabaseConnectionCiti_Server.Name = "lblDatabaseConnectionCiti_Server";
            this.lblDatabaseConnectionCiti_Server.Size = new System.Drawing.Size(67, 13);
            this.lblDatabaseConnectionCiti_Server.TabIndex = 0;
            this.lblDatabaseConnectionCiti_Server.Text = "Server (SQL):";
            // 
            // ultraTabPageControl20
            // 
            this.ultraTabPageControl20.Controls.Add(this.group1001);
            this.ultraTabPageControl20.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl20.Name = "ultraTabPageControl20";
            this.ultraTabPageControl20.Size = new System.Drawing.Size(638, 514);
            // 
            // group1001
            // 
            this.group1001.Controls.Add(this.webIntegrationControl1);
            this.group1001.Dock = System.Windows.Forms.DockStyle.Fill;
            this.group1001.Location = new System.Drawing.Point(0, 0);
            this.group1001.Name = "group1001";
            this.group1001.Size = new System.Drawing.Size(638, 514);
            this.group1001.TabIndex = 0;
            this.group1001.Text = "Web-Integration";
            this.group1001.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            //
            // webIntegrationControl1
            //
            this.webIntegrationControl1.AdvancedList_SelectedIndexChanged = null;
            this.webIntegrationControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webIntegrationControl1.Location = new System.Drawing.Point(3, 16);
            this.webIntegrationControl1.Margin = new System.Windows.Forms.Padding(0);
            this.webIntegrationControl1.Name = "webIntegrationControl1";
            this.webIntegrationControl1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.webIntegrationControl1.Size = new Size(632, 495);
            this.webIntegrationControl1.TabIndex = 0;
            // 
            // ultraTabPageControl21
            // 
            this.ultraTabPageControl21.Controls.Add(this.group2103);
            this.ultraTabPageControl21.Controls.Add(this.group2102);
            this.ultraTabPageControl21.Controls.Add(this.group2101);
            this.ultraTabPageControl21.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl21.Name = "ultraTabPageControl21";
            this.ultraTabPageControl21.Size = new System.Drawing.Size(638, 514);
            // 
            // group2103
            // 
            this.group2103.Controls.Add(this.panel13);
            this.group2103.Controls.Add(this.tabControlNC);
            this.group2103.Dock = System.Windows.Forms.DockStyle.Fill;
            this.group2103.Location = new System.Drawing.Point(0, 164);
            this.group2103.Name = "group2103";
            this.group2103.Size = new System.Drawing.Size(638, 350);
            this.group2103.TabIndex = 2;
            this.group2103.Text = "Feldauswahl";
            this.group2103.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            //
            // panel13
            //
            this.panel13.Controls.Add(this.listNCProject);
            this.panel13.Controls.Add(this.listNCSection);
            this.panel13.Controls.Add(this.listNCLateral);
            this.panel13.Controls.Add(this.listNCNode);
            this.panel13.Controls.Add(this.listNCMeta);
            this.panel13.Controls.Add(this.buttonNCObjectAdd);
            this.panel13.Controls.Add(this.buttonNCObjectDelete);
            this.panel13.Controls.Add(this.buttonNCObjectFormat);
            this.panel13.Controls.Add(this.textExample);
            this.panel13.Controls.Add(label3);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel13.Location = new System.Drawing.Point(3, 48);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(632, 299);
            this.panel13.TabIndex = 2;
            //
            // listNCProject
            //
            this.listNCProject.CheckOnClick = true;
            this.listNCProject.DisplayMember = "DisplayName";
            this.listNCProject.FormattingEnabled = true;
            this.listNCProject.ImageList = null;
            this.listNCProject.Location = new System.Drawing.Point(8, 0);
            this.listNCProject.Name = "listNCProject";
            this.listNCProject.ReadOnly = false;
            this.listNCProject.SelectedDisplay = null;
            this.listNCProject.SelectedText = null;
            this.listNCProject.SingleSelection = false;
            this.listNCProject.Size = new System.Drawing.Size(584, 139);
            this.listNCProject.TabIndex = 0;
            this.listNCProject.ValueMember = "Value";
            this.listNCProject.AfterItemCheck += new ItemCheckEventHandler(this.listNC_AfterItemCheck);
            this.listNCProject.SelectedIndexChanged += new EventHandler(this.listNC_SelectedIndexChanged);
            //
            // listNCSection
            //
            this.listNCSection.CheckOnClick = true;
            this.listNCSection.DisplayMember = "DisplayName";
            this.listNCSection.FormattingEnabled = true;
            this.listNCSection.ImageList = null;
            this.listNCSection.Location = new System.Drawing.Point(8, 0);
            this.listNCSection.Name = "listNCSection";
            this.listNCSection.ReadOnly = false;
            this.listNCSection.SelectedDisplay = null;
            this.listNCSection.SelectedText = null;
            this.listNCSection.SingleSelection = false;
            this.listNCSection.Size = new System.Drawing.Size(584, 139);
            this.listNCSection.TabIndex = 1;
            this.listNCSection.ValueMember = "Value";
            this.listNCSection.AfterItemCheck += new ItemCheckEventHandler(this.listNC_AfterItemCheck);
            this.listNCSection.SelectedIndexChanged += new EventHandler(this.listNC_SelectedIndexChanged);
            //
            // listNCLateral
            //
            this.listNCLateral.CheckOnClick = true;
            this.listNCLateral.DisplayMember = "DisplayName";
            this.listNCLateral.FormattingEnabled = true;
            this.listNCLateral.ImageList = null;
            this.listNCLateral.Location = new System.Drawing.Point(8, 0);
            this.listNCLateral.Name = "listNCLateral";
            this.listNCLateral.ReadOnly = false;
            this.listNCLateral.SelectedDisplay = null;
            this.listNCLateral.SelectedText = null;
            this.listNCLateral.SingleSelection = false;
            this.listNCLateral.Size = new System.Drawing.Size(584, 139);
            this.listNCLateral.TabIndex = 2;
            this.listNCLateral.ValueMember = "Value";
            this.listNCLateral.AfterItemCheck += new ItemCheckEventHandler(this.listNC_AfterItemCheck);
            this.listNCLateral.SelectedIndexChanged += new EventHandler(this.listNC_SelectedIndexChanged);
            //
            // listNCNode
            //
            this.listNCNode.CheckOnClick = true;
            this.listNCNode.DisplayMember = "DisplayName";
            this.listNCNode.FormattingEnabled = true;
            this.listNCNode.ImageList = null;
            this.listNCNode.Location = new System.Drawing.Point(8, 0);
            this.listNCNode.Name = "listNCNode";
            this.listNCNode.ReadOnly = false;
            this.listNCNode.SelectedDisplay = null;
            this.listNCNode.SelectedText = null;
            this.listNCNode.SingleSelection = false;
            this.listNCNode.Size = new System.Drawing.Size(584, 139);
            this.listNCNode.TabIndex = 3;
            this.listNCNode.ValueMember = "Value";
            this.listNCNode.AfterItemCheck += new ItemCheckEventHandler(this.listNC_AfterItemCheck);
            this.listNCNode.SelectedIndexChanged += new EventHandler(this.listNC_SelectedIndexChanged);
            //
            // listNCMeta
            //
            this.listNCMeta.CheckOnClick = true;
            this.listNCMeta.DisplayMember = "DisplayName";
            this.listNCMeta.FormattingEnabled = true;
            this.listNCMeta.ImageList = null;
            this.listNCMeta.Location = new System.Drawing.Point(8, 0);
            this.listNCMeta.Name = "listNCMeta";
            this.listNCMeta.ReadOnly = false;
            this.listNCMeta.SelectedDisplay = null;
            this.listNCMeta.SelectedText = null;
            this.listNCMeta.SingleSelection = false;
            this.listNCMeta.Size = new System.Drawing.Size(584, 139);
            this.listNCMeta.TabIndex = 4;
            this.listNCMeta.ValueMember = "Value";
            this.listNCMeta.AfterItemCheck += new ItemCheckEventHandler(this.listNC_AfterItemCheck);
            this.listNCMeta.SelectedIndexChanged += new EventHandler(this.listNC_SelectedIndexChanged);
            //
            // buttonNCObjectAdd
            //
            this.buttonNCObjectAdd.Image = Resources.add2_16x16;
            this.buttonNCObjectAdd.Location = new System.Drawing.Point(592, 0);
            this.buttonNCObjectAdd.Name = "buttonNCObjectAdd";
            this.buttonNCObjectAdd.Size = new System.Drawing.Size(32, 32);
            this.buttonNCObjectAdd.TabIndex = 11;
            this.buttonNCObjectAdd.UseVisualStyleBackColor = true;
            this.buttonNCObjectAdd.Click += new EventHandler(this.buttonNCObjectAdd_Click);
            //
            // buttonNCObjectDelete
            //
            this.buttonNCObjectDelete.Enabled = false;
            this.buttonNCObjectDelete.Image = Resources.delete2;
            this.buttonNCObjectDelete.Location = new System.Drawing.Point(592, 32);
            this.buttonNCObjectDelete.Name = "buttonNCObjectDelete";
            this.buttonNCObjectDelete.Size = new System.Drawing.Size(32, 32);
            this.buttonNCObjectDelete.TabIndex = 13;
            this.buttonNCObjectDelete.Text = "...";
            this.buttonNCObjectDelete.UseVisualStyleBackColor = true;
            this.buttonNCObjectDelete.Click += new EventHandler(this.buttonNCObjectDelete_Click);
            //
            // buttonNCObjectFormat
            //
            this.buttonNCObjectFormat.Enabled = false;
            this.buttonNCObjectFormat.Image = Resources.Edit_Record_16_h_p8;
            this.buttonNCObjectFormat.Location = new System.Drawing.Point(592, 160);
            this.buttonNCObjectFormat.Name = "buttonNCObjectFormat";
            this.buttonNCObjectFormat.Size = new System.Drawing.Size(32, 32);
            this.buttonNCObjectFormat.TabIndex = 14;
            this.buttonNCObjectFormat.UseVisualStyleBackColor = true;
            this.buttonNCObjectFormat.Click += new EventHandler(this.buttonNCObjectFormat_Click);
            //
            // textExample
            //
            this.textExample.Enabled = false;
            this.textExample.Location = new System.Drawing.Point(16, 168);
            this.textExample.Name = "textExample";
            this.textExample.Size = new System.Drawing.Size(568, 20);
            this.textExample.TabIndex = 8;
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(16, 152);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(50, 13);
            label3.TabIndex = 7;
            label3.Text = "Beispiel:";
            //
            // tabControlNC
            //
            this.tabControlNC.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControlNC.Controls.Add(this.tabPage1);
            this.tabControlNC.Controls.Add(this.tabPage2);
            this.tabControlNC.Controls.Add(this.tabPage3);
            this.tabControlNC.Controls.Add(this.tabPage4);
            this.tabControlNC.Controls.Add(this.tabPage5);
            this.tabControlNC.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControlNC.Location = new System.Drawing.Point(3, 16);
            this.tabControlNC.Name = "tabControlNC";
            this.tabControlNC.SelectedIndex = 0;
            this.tabControlNC.Size = new System.Drawing.Size(632, 32);
            this.tabControlNC.TabIndex = 1;
            this.tabControlNC.SelectedIndexChanged += new EventHandler(this.tabControlNC_SelectedIndexChanged);
            //
            // tabPage1
            //
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(624, 3);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Projekt";
            this.tabPage1.UseVisualStyleBackColor = true;
            //
            // tabPage2
            //
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(624, 3);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Schacht";
            this.tabPage2.UseVisualStyleBackColor = true;
            //
            // tabPage3
            //
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(624, 3);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Kanal";
            this.tabPage3.UseVisualStyleBackColor = true;
            //
            // tabPage4
            //
            this.tabPage4.Location = new System.Drawing.Point(4, 25);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(624, 3);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Korrektur";
            this.tabPage4.UseVisualStyleBackColor = true;
            //
            // tabPage5
            //
            this.tabPage5.Location = new System.Drawing.Point(4, 25);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(624, 3);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Kombiniert";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // group2102
            // 
            this.group2102.Controls.Add(this.panel14);
            this.group2102.Dock = System.Windows.Forms.DockStyle.Top;
            this.group2102.Location = new System.Drawing.Point(0, 100);
            this.group2102.Name = "group2102";
            this.group2102.Size = new System.Drawing.Size(638, 64);
            this.group2102.TabIndex = 1;
            this.group2102.Text = "Objektklasse";
            this.group2102.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            //
            // panel14
            //
            this.panel14.Controls.Add(this.labelNCClass);
            this.panel14.Controls.Add(this.comboNCClass);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel14.Location = new System.Drawing.Point(3, 16);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(632, 45);
            this.panel14.TabIndex = 0;
            //
            // labelNCClass
            //
            this.labelNCClass.AutoSize = true;
            this.labelNCClass.Location = new System.Drawing.Point(8, 16);
            this.labelNCClass.Name = "labelNCClass";
            this.labelNCClass.Size = new System.Drawing.Size(63, 13);
            this.labelNCClass.TabIndex = 1;
            this.labelNCClass.Text = "Objektklasse";
            //
            // comboNCClass
            //
            this.comboNCClass.ContextMenuStrip = this.contextMenuNCCombo;
            this.comboNCClass.DisplayMember = "DisplayName";
            this.comboNCClass.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboNCClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNCClass.FormattingEnabled = true;
            this.comboNCClass.ImageList = null;
            this.comboNCClass.Location = new System.Drawing.Point(144, 16);
            this.comboNCClass.Name = "comboNCClass";
            this.comboNCClass.SelectedDisplay = "";
            this.comboNCClass.Size = new System.Drawing.Size(436, 21);
            this.comboNCClass.TabIndex = 2;
            this.comboNCClass.ValueMember = "Value";
        }

        #endregion
    }




}
