using System;
using System.IO;
using System.Windows.Forms;
using CatalogStandIn;
using ESRI.ArcGIS.SystemUI;
using ReprojectionTool;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The jobs of the dialog, run through the command as the catalog application runs it, on a
	/// copy of the sample geodatabase.
	/// </summary>
	public class MainProcTests
	{
		internal static string CopySample()
		{
			string folder = Path.Combine(Path.GetTempPath(), "repro-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, "Sample.mdb");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sample", "Sample.mdb"), path);
			return path;
		}

		/// <summary>
		/// Clicks the command on the geodatabase; answer drives the dialog once it is shown.
		/// </summary>
		internal static void Click(string geodatabase, params Func<Form, bool>[] answers)
		{
			Ui.Run(() =>
			{
				ICommand command = new ReprojectionCommand();
				command.OnCreate(new CatalogApplication(geodatabase));
				Assert.True(command.Enabled);
				using (Ui.Answer(answers))
					command.OnClick();
			});
		}

		[Fact]
		public void OpeningShowsTheInputAndItsNetworks()
		{
			string sample = CopySample();
			string source = null, coordinateSystem = null, networks = null;
			Click(sample, form =>
			{
				if (!(form is MainProc))
					return false;
				source = Ui.Find<TextBox>(form, "txtSource").Text;
				coordinateSystem = Ui.Find<TextBox>(form, "txtInputSpatRef").Text;
				networks = Ui.Find<Label>(form, "lblNetwork").Text;
				form.Close();
				return true;
			});
			Assert.Equal(Path.GetFullPath(sample).Replace('/', '\\'), source);
			Assert.Equal("GCS_North_American_1983", coordinateSystem);
			Assert.Contains("WaterNet", networks);
			Assert.Contains("will no longer include Networks", networks);
		}
	}
}
