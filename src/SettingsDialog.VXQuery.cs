/*
 * Pairs a query file name with a display name, nested inside SettingsDialog.
 */
using System.Data.SqlServerCe;
using System.Speech.Synthesis;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Configuration;
using TORLATIX.Core.IO;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.Standards.StandardsHandling;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.DataExchange;
using TORLATIX.WinCan.DataExchange.DbToXml;
using TORLATIX.WinCan.DataExchange.UI;
using TORLATIX.WinCan.Master;
using TORLATIX.WinCan.MQData;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.WebIntegration;
using TORLATIX.WinCan.Operations;
using TORLATIX.WinCan.WebIntegration.UI;
using TORLATIX.WinCan.Business.Entities;
using TORLATIX.WinCan.Business.Operations;

namespace TORLATIX.App.WinCan.VX
{
    public partial class SettingsDialog : BaseDialog
    {
		/// <summary>
		/// Plain holder with two public fields and no validation.
		/// </summary>
		public class VXQuery
		{
			public string Filename;
			public string Name;

			public VXQuery(
				string filename,
				string name)
			{
				// These empty defaults are overwritten straight after, so a null argument is
				// stored as null.
				this.Filename = string.Empty;
				this.Name = string.Empty;
				this.Filename = filename;
				this.Name = name;
			}
		}
    }
}
