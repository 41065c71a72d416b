/*
 * Drives the options window by finding its private controls by field name and answering each PIN
 * dialog a button opens. The base class sets the PIN to 1234, so only that entry unlocks here.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BeldeRio.XML;
using Xunit;

namespace BeldeRio.Tests
{
	public class OptionsTests : UI
	{
		[Fact]
		public void BlockingIsTurnedOnBehindThePin()
		{
			Sta(() =>
			{
				FormOptions options = new FormOptions();
				options.Show();
				CheckBox block = Get<CheckBox>(options, "checkBoxBlock");
				Button pinButton = Get<Button>(options, "buttonPin");
				// EnterPin clicks OK only when it is enabled, so after a wrong PIN the dialog
				// stays open and must be closed here.
				Dialogs(pinButton.PerformClick, pin =>
				{
					EnterPin(pin, "1111", true);
					Assert.False(Get<Button>(pin, "buttonOK").Enabled);
					pin.Close();
				});
				Assert.False(block.Enabled);
				Dialogs(pinButton.PerformClick, pin => EnterPin(pin, "1234", true));
				Assert.True(block.Enabled);
				block.Checked = true;
				// Checking the box sets the static flag and saves 1 to the setup store; unchecking
				// saves 0.
				Assert.True(RadiosStructure.APP_USER_BLOCK);
				Assert.Equal("1", LoadDataFromSetup.getSetupData("APP_USER_BLOCK"));
				block.Checked = false;
				Assert.Equal("0", LoadDataFromSetup.getSetupData("APP_USER_BLOCK"));
			});
		}

		[Fact]
		public void ChangedPinReplacesTheOldOne()
		{
			Sta(() =>
			{
				FormOptions options = new FormOptions();
				options.Show();
				Button save = Get<Button>(options, "buttonSaveNewPIN");
				// These three entries are the old PIN, the new PIN, and a confirmation of 5679
				// that differs from 5678 and keeps save disabled.
				Dialogs(Get<Button>(options, "buttonPinC1").PerformClick, pin => EnterPin(pin, "1234", true));
				Dialogs(Get<Button>(options, "buttonPINC2").PerformClick, pin => EnterPin(pin, "5678", true));
				Dialogs(Get<Button>(options, "buttonPINC3").PerformClick, pin => EnterPin(pin, "5679", true));
				Assert.False(save.Enabled);
				Dialogs(Get<Button>(options, "buttonPINC3").PerformClick, pin => EnterPin(pin, "5678", true));
				Assert.True(save.Enabled);
				save.PerformClick();
				Assert.Equal("5678", LoadDataFromSetup.getSetupData("APP_USER_PIN"));

				// A fresh PIN form checks against the saved PIN; EnterPin clears first, so the
				// second entry replaces the first.
				FormPIN check = new FormPIN();
				check.Show();
				EnterPin(check, "1234", false);
				Assert.False(Get<Button>(check, "buttonOK").Enabled);
				EnterPin(check, "5678", false);
				Assert.True(Get<Button>(check, "buttonOK").Enabled);
			});
		}
	}
}
