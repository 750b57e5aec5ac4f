/*
 * A Windows Forms test harness for a catalog database. On load it opens a SQL Server connection,
 * reports database errors into a red label, binds the grid to the version record and shows the
 * database and service versions. The Test button runs InsertTest a hundred times, each run
 * building one category with its profile, parameters, a nested class/base code/char ext/subcode
 * tree, columns and list classes. Commits are spread through the inserts, and a counter label
 * refreshes while the loop runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;

using TORLATIX.Data;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Database;
using TORLATIX.Core.Core;

namespace TORLATIX.App.WinCan.VX
{
	public class CatalogExample : Form
	{
		/// <summary>
		/// Both stay null until CatalogExample_Load runs, and every test method goes through
		/// m_database, so they depend on Load having happened first.
		/// </summary>
		DataConnector m_connection;
		CatalogDatabase m_database;

		/// <summary>
		/// Sits between the grid and whatever record set is current, so assigning a new DataSource
		/// here swaps the grid contents without touching the grid.
		/// </summary>
		BindingSource m_binding;

		private System.ComponentModel.IContainer components = null;
		private DataGridView dataGridView1;
		private Button buttonTest;
		private Label labelDBVersion;
		private Label labelSvcVersion;
		private Label labelTime;
		private Label labelError;
		private Label labelCounter;

		public CatalogExample()
		{
			m_connection = null;
			m_database = null;

			m_binding = null;

			InitializeComponent();
		}

		public CatalogExample(int docNumber)
		{
			m_connection = null;
			m_database = null;

			m_binding = null;

			InitializeComponent();
		}

		/// <summary>
		/// Subscribed to the database OnError event; it joins sender, method name, exception and
		/// inner exception as "sender:method:exception-&gt;inner".
		/// </summary>
		private void AnalyzeError(object sender, string fromMethod, ObjectState currentState, ObjectState priorState)
		{
			labelError.Text = sender.ToString() + ":" + fromMethod + ":" + currentState.Exception + "->" + currentState.InnerException;
		}

		private void CatalogExample_Load(object sender, EventArgs e)
		{
			// Provider and connection string come from LocalizationManager; the database type is
			// fixed to SqlServer2005.
			m_connection = new DataConnector(DatabaseType.SqlServer2005, LocalizationManager.WinCanConnectionString, LocalizationManager.WinCanProviderName, null, null, false, false);

			m_database = new CatalogDatabase(m_connection, false);
			// Subscribed before the Version and ServiceVersion calls so that errors they raise
			// already reach labelError.
			m_database.OnError += new Database_OnError(AnalyzeError);

			m_binding = new BindingSource();
			dataGridView1.DataSource = m_binding;

			// Version() is called twice: the grid binds to the Data of this call, and the next
			// line reads VER_Version from a second call.
			m_binding.DataSource = m_database.Version().Data;

			string v = m_database.Version().Data.VER_Version;
			string s = m_database.ServiceVersion();

			labelDBVersion.Text = v;
			labelSvcVersion.Text = s;

			// test
			m_database.Rollback();

		}

		private void buttonTest_Click(object sender, EventArgs e)
		{
			m_database.Message("Verwijderen oude en nieuwe records - Starting deleting");
			m_database.Message("Verwijderen oude en nieuwe records - Done");
			// k becomes the category suffix, so the runs create "OK2008-0" through "OK2008-99".
			for (int k = 0; k < 100; k++)
			{
				m_database.Message("Toevoegen nieuwe set records - Start insert");
				InsertTest(k);
				m_database.Message("Toevoegen nieuwe set records - Done");
			}
			MessageBox.Show("Done");
		}

		private void DeleteTest()
		{
			ObjectState state = null;

			// Deletes every catalog and then every profile one at a time, committing after each
			// delete.
			CATALOG[] catalog = m_database.CATALOGS("", "", 0, 0);
			for (int l = 0; l < catalog.Length; l++)
			{
				m_database.Delete(m_database.Cast(catalog[l]));
				m_database.Commit(true, DateTime.Now.ToLongTimeString());

				labelCounter.Text = m_database.Count(typeof(CharExt), "").ToString();
				System.Windows.Forms.Application.DoEvents();
				state = m_database.CurrentState;
			}

			CATPRO[] cpt = m_database.PROFILES("", "", 0, 0);
			for (int l = 0; l < cpt.Length; l++)
			{
				m_database.Delete(m_database.Cast(cpt[l]));
				m_database.Commit(true, DateTime.Now.ToLongTimeString());
				state = m_database.CurrentState;
			}
		}

		private void InsertTest(int loops)
		{
			ObjectState state;

			// category
			Catalog category = m_database.NewCatalog(null, "OK2008", "OK2008", "OK2008-" + loops.ToString(), "Testcase", "Test", true);

			// Nothing is inserted when a category with this name already exists, so repeating a
			// loop number adds no data.
			if (!category.Found)
			{
				category.Data.CAT_IsCustom = true;

				// classification
				m_database.Insert(category);
				state = m_database.CurrentState;
				CatPro profile = m_database.NewCatPro("testprofile-" + loops.ToString(), true);

				m_database.Insert(profile);

				state = m_database.CurrentState;

				// catpro
				CpX cpx = m_database.NewCpX(category.PrimaryKey, profile.PrimaryKey, true, true);
				m_database.Insert(cpx);
				state = m_database.CurrentState;

				m_database.Message("Toevoegen Params (100)...");

				// Only p[0] through p[9] are reused below, by the subcode loop index l.
				Param[] p = new Param[100];
				for (int l = 0; l < 100; l++)
				{
					p[l] = category.NewParam("p", "IntParam" + l.ToString(), "Integer Param" + l.ToString(), true);
					m_database.Insert(p[l]);
				}

				// Commits the category, profile, link and parameters before the class tree is
				// built.
				m_database.Commit(true, DateTime.Now.ToLongTimeString());
				state = m_database.CurrentState;
				// charexts
				for (int i = 0; i < 10; i++)
				{
					m_database.Message("Toevoegen Classes (10)...");

					Class cl = category.NewClass("Class" + i.ToString(), true);
					if (BaseObjects.IsValid(cl))
					{
						m_database.Insert(cl);

						for (int j = 0; j < 10; j++)
						{
							m_database.Message("Toevoegen BaseCodes (10)...");

							BaseCode bc = cl.NewBaseCode("BaseCode" + j.ToString(), true);

							if (BaseObjects.IsValid(bc))
							{
								// i*10+j numbers base codes per category, e.g. i=3, j=4 gives
								// "BC34".
								bc.Data.BC_Code = "BC" + (i * 10 + j).ToString();
								bc.Data.BC_ObsText = bc.Data.BC_Item;
								m_database.Insert(bc);

								for (int k = 0; k < 10; k++)
								{
									m_database.Message("Toevoegen CharExts (100)...");

									CharExt ce = bc.NewCharExt("Subject" + k.ToString(), true);

									if (BaseObjects.IsValid(ce))
									{
										// i*100+j*10+k, e.g. i=3, j=4, k=5 gives "SC345".
										ce.Data.CE_Code = "SC" + (i * 100 + j * 10 + k).ToString();
										ce.Data.CE_ObsText = ce.Data.CE_Item;
										m_database.Insert(ce);

										for (int l = 0; l < 10; l++)
										{
											m_database.Message("Toevoegen subcodes (10)...");

											CharExt dc = ce.NewCharExt("Subcode" + l.ToString(), true);

											if (BaseObjects.IsValid(dc))
											{
												// i=3, j=4, k=5, l=6 gives "SUBC3456".
												dc.Data.CE_Code = "SUBC" + (i * 1000 + j * 100 + k * 10 + l).ToString();
												dc.Data.CE_ObsText = dc.Data.CE_Item;
												m_database.Insert(dc);

												// Links the subcode to parameter p[l]. "LIST"+l
												// matches the second argument of the NewListClass
												// calls below for i from 0 to 9.
												ParamX px = p[l].NewParamX(dc, "Param" + l.ToString(), false);

												if (BaseObjects.IsValid(px))
												{
													px.Data.PX_ListClass_ID = "LIST" + l.ToString();
													m_database.Insert(px);
												}
											}
										}

										// Counts CharExt rows after each char ext. DoEvents lets
										// the form repaint and handle messages in the middle of
										// the loop.
										labelCounter.Text = m_database.Count(typeof(CharExt), "").ToString();
										System.Windows.Forms.Application.DoEvents();
									}
								}
							}
						}
					}

					// One commit per class, covering its base codes, char exts, subcodes and
					// ParamX rows.
					m_database.Commit(true, DateTime.Now.ToLongTimeString());
					state = m_database.CurrentState;
				}

				m_database.Commit(true, DateTime.Now.ToShortTimeString());
				state = m_database.CurrentState;

				// Each column, list class and list item is committed as soon as it is inserted.
				for (int i = 0; i < 100; i++)
				{
					m_database.Message("Toevoegen Columns (100)...");

					Column c = profile.NewColumn(i, "Column" + i.ToString(), "Param" + i.ToString(), false);
					c.Data.COL_DataType = "INTEGER";

					c.Data.COL_RangeFrom = 0;
					c.Data.COL_RangeTo = 100;
					c.Data.COL_Unit = "cm";

					m_database.Insert(c);
					m_database.Commit(true, DateTime.Now.ToLongTimeString());

					m_database.Message("Toevoegen Listclasses (100)...");

					ListClass lc = profile.NewListClass("List" + i.ToString(), "LIST" + i.ToString());

					lc.Data.LC_FileName = "List" + i.ToString();
					m_database.Insert(lc);
					m_database.Commit(true, DateTime.Now.ToLongTimeString());

					for (int j = 0; j < 10; j++)
					{
						m_database.Message("Toevoegen Listitems (100)...");

						ListItem li = lc.NewListItem(j.ToString(), "Item" + j.ToString());
						li.Data.LIST_Item_ID = "ITEM" + j.ToString();

						m_database.Insert(li);
						m_database.Commit(true, DateTime.Now.ToLongTimeString());
					}
				}
				m_database.Commit(true, DateTime.Now.ToLongTimeString());
			}
		}

		private void ReadTest()
		{
			// Pause in milliseconds after each query.
			int sleep = 5; // ms for cpu rest

			DateTime start = DateTime.Now;
			double calc = 0;

			// Never exits. Each pass runs ten rounds of eight queries, each followed by a wait,
			// and shows the elapsed seconds in labelTime.
			for (; ; )
			{
				start = DateTime.Now;
				calc = 0;

				for (int i = 0; i < 10; i++)
				{
					m_binding.DataSource = m_database.CATALOGS("", "", 0, 0);
					CoreLib.Wait(sleep);
					m_binding.DataSource = m_database.PROFILES("", "", 0, 0);
					CoreLib.Wait(sleep);
					m_binding.DataSource = m_database.CLASSES("", "", 0, 10);
					CoreLib.Wait(sleep);
					m_binding.DataSource = m_database.PARAMS("", "", 0, 100);
					CoreLib.Wait(sleep);
					m_binding.DataSource = m_database.BASECODES("", "", 0, 10);
					CoreLib.Wait(sleep);
					m_binding.DataSource = m_database.CHAREXTS("", "", i * 10, 10);
					CoreLib.Wait(sleep);
					m_binding.DataSource = m_database.COLUMNS("", "", 0, 100);
					CoreLib.Wait(sleep);
					m_binding.DataSource = m_database.LISTITEMS("", "", i * 10, 100);
					CoreLib.Wait(sleep);
				}
				TimeSpan diff = DateTime.Now.Subtract(start);
				if (calc == 0) calc = diff.TotalSeconds;
				else calc = (calc + diff.TotalSeconds) / 2;
				labelTime.Text = calc.ToString();
			}
		}

		private void ListTest()
		{
		}

		/// <summary>
		/// Disposes the designer component container along with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The grid is docked to the top. The Test button is wired to buttonTest_Click and the
		/// form's Load event to CatalogExample_Load.
		/// </summary>
		private void InitializeComponent()
		{
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.buttonTest = new System.Windows.Forms.Button();
			this.labelDBVersion = new System.Windows.Forms.Label();
			this.labelSvcVersion = new System.Windows.Forms.Label();
			this.labelTime = new System.Windows.Forms.Label();
			this.labelError = new System.Windows.Forms.Label();
			this.labelCounter = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridView1
			// 
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Top;
			this.dataGridView1.Location = new System.Drawing.Point(0, 0);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.Size = new System.Drawing.Size(1057, 338);
			this.dataGridView1.TabIndex = 0;
			// 
			// buttonTest
			// 
			this.buttonTest.Location = new System.Drawing.Point(40, 378);
			this.buttonTest.Name = "buttonTest";
			this.buttonTest.Size = new System.Drawing.Size(75, 23);
			this.buttonTest.TabIndex = 1;
			this.buttonTest.Text = "Test";
			this.buttonTest.UseVisualStyleBackColor = true;
			this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
			// 
			// labelDBVersion
			// 
			this.labelDBVersion.AutoSize = true;
			this.labelDBVersion.Location = new System.Drawing.Point(185, 351);
			this.labelDBVersion.Name = "labelDBVersion";
			this.labelDBVersion.Size = new System.Drawing.Size(56, 13);
			this.labelDBVersion.TabIndex = 2;
			this.labelDBVersion.Text = "labelDBVersion";
			// 
			// labelSvcVersion
			// 
			this.labelSvcVersion.AutoSize = true;
			this.labelSvcVersion.Location = new System.Drawing.Point(185, 378);
			this.labelSvcVersion.Name = "labelSvcVersion";
			this.labelSvcVersion.Size = new System.Drawing.Size(61, 13);
			this.labelSvcVersion.TabIndex = 3;
			this.labelSvcVersion.Text = "labelSvcVersion";
			// 
			// labelTime
			// 
			this.labelTime.AutoSize = true;
			this.labelTime.Location = new System.Drawing.Point(37, 418);
			this.labelTime.Name = "labelTime";
			this.labelTime.Size = new System.Drawing.Size(26, 13);
			this.labelTime.TabIndex = 4;
			this.labelTime.Text = "labelTime";
			// 
			// labelError
			// 
			this.labelError.AutoSize = true;
			this.labelError.ForeColor = System.Drawing.Color.Red;
			this.labelError.Location = new System.Drawing.Point(185, 405);
			this.labelError.Name = "labelError";
			this.labelError.Size = new System.Drawing.Size(29, 13);
			this.labelError.TabIndex = 5;
			this.labelError.Text = "labelError";
			// 
			// labelCounter
			// 
			this.labelCounter.AutoSize = true;
			this.labelCounter.Location = new System.Drawing.Point(555, 351);
			this.labelCounter.Name = "labelCounter";
			this.labelCounter.Size = new System.Drawing.Size(44, 13);
			this.labelCounter.TabIndex = 6;
			this.labelCounter.Text = "labelCounter";
			// 
			// CatalogExample
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1057, 440);
			this.Controls.Add(this.labelCounter);
			this.Controls.Add(this.labelError);
			this.Controls.Add(this.labelTime);
			this.Controls.Add(this.labelSvcVersion);
			this.Controls.Add(this.labelDBVersion);
			this.Controls.Add(this.buttonTest);
			this.Controls.Add(this.dataGridView1);
			this.Name = "CatalogExample";
			this.Text = "CatalogExample";
			this.Load += new System.EventHandler(this.CatalogExample_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
