/*
 * These tests open the X/Y domain dialog directly on a fixed data extent, let each test edit it
 * and press OK, and then check the resulting domain and precision or the message shown. Open sets
 * every input property before ShowDialog, sets the after-shift values to -1 and, unless imported
 * values are wanted, the imported ones too. Message box texts go into the caller's list, so each
 * test can assert the last one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ReprojectionTool;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The X/Y domain dialog's calculation and its input checks.
	/// </summary>
	public class SpatialDomainTests
	{
		/// <summary>
		/// Opens the dialog on a data extent 500000..540000 x 4800000..4830000 in UTM; the edit
		/// runs on the loaded dialog before OK.
		/// </summary>
		private static frmSpatialDomain Open(int system, double maxX, Action<frmSpatialDomain> edit, List<string> messages, bool imported = false)
		{
			frmSpatialDomain form = null;
			Ui.Run(() =>
			{
				form = new frmSpatialDomain();
				form.MinX = 500000;
				form.MinY = 4800000;
				form.MaxX = maxX;
				form.MaxY = 4830000;
				form.MinXAfterShift = form.MinYAfterShift = form.MaxXAfterShift = form.MaxYAfterShift = -1;
				form.TargetSpatRef = SpatialRefUtilitiesTests.System(system);
				form.OriginalPrecision = 1000;
				form.ImportSpatRef = imported;
				form.ImportedXMin = imported ? 496000 : -1;
				form.ImportedYMin = imported ? 4797000 : -1;
				form.ImportedPrecision = imported ? 1000 : -1;
				using (Ui.Answer(
					f => { if (f != form) return false; edit(form); Ui.Find<Button>(form, "btnOK").PerformClick(); if (form.Visible) form.Close(); return true; },
					f => { if (!Ui.IsMessageBox(f)) return false; messages.Add(Ui.MessageText(f)); f.Close(); return true; }))
					form.ShowDialog();
			});
			return form;
		}

		[Fact]
		public void TheDefaultDomainIsTheExtentGrownByATenthEachSide()
		{
			List<string> messages = new List<string>();
			frmSpatialDomain form = Open(26911, 540000, f => { }, messages);
			Assert.Empty(messages);
			// A width of 40000 grows by 4000 on each side: 500000 - 4000 = 496000 and 540000 +
			// 4000 = 544000. A height of 30000 grows by 3000: 4800000 - 3000 = 4797000.
			Assert.Equal(496000, form.MinXAfterShift, 6);
			Assert.Equal(4797000, form.MinYAfterShift, 6);
			Assert.Equal(544000, form.MaxXAfterShift, 6);
			Assert.Equal(1000, form.Precision);
		}

		[Fact]
		public void AGeographicPrecisionIsCappedToFitTheDomain()
		{
			List<string> messages = new List<string>();
			// The extent is the same but the system is geographic, so the grown width of 48000
			// limits the precision.
			frmSpatialDomain form = Open(4269, 540000, f => { }, messages);
			Assert.Empty(messages);
			// 2147483648 over the grown width of 48000 is below the recommended 15000000.
			Assert.Equal(Math.Round(2147483648 / 48000.0, 5), form.Precision);
		}

		[Fact]
		public void ImportedValuesAreTickedWhenTheyMatchAndCanBeTakenOver()
		{
			List<string> messages = new List<string>();
			bool ticked = false;
			frmSpatialDomain form = Open(26911, 540000, f =>
			{
				ticked = Ui.Find<CheckBox>(f, "chkImportedXY").Checked && Ui.Find<CheckBox>(f, "chkImportedPrecision").Checked;
				Ui.Find<TextBox>(f, "txtMinX").Text = "490000";
				Ui.Find<CheckBox>(f, "chkImportedXY").Checked = true;
			}, messages, true);
			Assert.Empty(messages);
			Assert.True(ticked);
			// Ticking the imported box takes over the imported min X of 496000, replacing the
			// typed 490000.
			Assert.Equal(496000, form.MinXAfterShift, 6);
		}

		/// <summary>
		/// 44739.24267 is 2147483648 divided by the grown width of 48000, rounded to five places,
		/// which is the largest precision this width allows.
		/// </summary>
		[Theory]
		[InlineData("0", null, "Invalid Precision!\nThe most possible precision is 44739.24267")]
		[InlineData("100000", null, "Invalid Precision!\nThe most possible precision is 44739.24267")]
		[InlineData("1000", "500001", "MinX should be less than 500000")]
		[InlineData("1000", "-2000000", "Min X is too small or Precision is too large!\nThe value of Precision multiplying Width should be less or equal to 2,147,483,648")]
		[InlineData("abc", null, "Invalid input for precision!")]
		[InlineData("1000", "", "Input MinX Value!")]
		public void InputIsChecked(string precision, string minX, string message)
		{
			List<string> messages = new List<string>();
			frmSpatialDomain form = Open(26911, 540000, f =>
			{
				Ui.Find<TextBox>(f, "txtPrecision").Text = precision;
				if (minX != null)
					Ui.Find<TextBox>(f, "txtMinX").Text = minX;
			}, messages);
			Assert.Equal(message, messages.Last());
			// A refused domain keeps the one accepted before.
			Assert.Equal(496000, form.MinXAfterShift, 6);
		}
	}
}
