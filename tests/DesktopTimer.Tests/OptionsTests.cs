/*
 * Checks Options two ways. The first goes through FormOptions: its OK, Default and Cancel buttons
 * decide what reaches Opt and which change events fire. The second writes an ini file with
 * SaveToIniFile and reads it back with LoadFromIniFile into a fresh instance.
 */
using System;
using System.IO;
using Xunit;

namespace DesktopTimer.Tests
{
    public class OptionsTests
    {
        [Fact]
        public void PreferencesSaveChoicesAndRaiseTheirEvents()
        {
            Options opts = new Options();
            int titleChanged = 0, warnChanged = 0, serverChanged = 0;
            opts.OnTitleDurationChanged += delegate { titleChanged++; };
            opts.OnNoActiveWarnChanged += delegate { warnChanged++; };
            opts.OnServerUseChanged += delegate { serverChanged++; };

            FormOptions form = new FormOptions(opts);
            form.Show();
            // A new Options holds AskStart at 1, and the form shows that value as the combo's
            // selected index.
            Assert.Equal(1, form.comboStart.SelectedIndex);
            form.comboStart.SelectedIndex = 2;
            form.numericTitle.Value = 7;
            form.numericWarn.Value = 1;
            ((System.Windows.Forms.Button)form.Controls["buttonOk"]).PerformClick();

            Assert.True(form.IsDisposed);
            Assert.Equal(2, Convert.ToInt32(opts.Opt[(int)OptionsEnum.AskStart]));
            Assert.Equal(7, Convert.ToInt32(opts.Opt[(int)OptionsEnum.TitleDefaultTime]));
            Assert.Equal(1, Convert.ToInt32(opts.Opt[(int)OptionsEnum.InactiveWarnMins]));
            // Only the title duration event fires. Setting InactiveWarnMins to 1 raises neither
            // the warn event nor the server event.
            Assert.Equal(1, titleChanged);
            Assert.Equal(0, warnChanged + serverChanged);

            // Default puts the defaults back in the form; Cancel keeps the options
            form = new FormOptions(opts);
            form.Show();
            // The reopened form reads the 2 that OK saved.
            Assert.Equal(2, form.comboStart.SelectedIndex);
            ((System.Windows.Forms.Button)form.Controls["buttonDefault"]).PerformClick();
            Assert.Equal(1, form.comboStart.SelectedIndex);
            ((System.Windows.Forms.Button)form.Controls["buttonCancel"]).PerformClick();
            Assert.Equal(2, Convert.ToInt32(opts.Opt[(int)OptionsEnum.AskStart]));
        }

        [Fact]
        public void OptionsRoundTripThroughOptIni()
        {
            // GetTempFileName creates an empty file with a unique name, which SaveToIniFile then
            // writes over.
            string path = Path.GetTempFileName();
            Options saved = new Options();
            saved.Opt[(int)OptionsEnum.AskStart] = 2;
            saved.Opt[12] = "False";
            saved.Opt[(int)OptionsEnum.InactiveWarnMins] = 1;
            saved.Opt[25] = "True";
            saved.Opt[26] = "127.0.0.1";
            saved.Opt[27] = 4512;
            saved.SaveToIniFile(path);

            Options loaded = new Options();
            loaded.LoadFromIniFile(path);
            File.Delete(path);

            // Indices 1 to 27 are compared as strings, ignoring case, so 2 against "2" or "true"
            // against "True" still match. Indices 10, 24 and 16 through 19 are left out of the
            // comparison.
            for (int i = 1; i < 28; i++)
            {
                if (i != 10 && i != 24 && (i < 16 || i > 19))
                    Assert.Equal(Convert.ToString(saved.Opt[i]), Convert.ToString(loaded.Opt[i]), StringComparer.OrdinalIgnoreCase);
            }
            // idle monitoring needs Windows: off elsewhere, whatever the file says
            Assert.Equal("False", loaded.Opt[16]);
        }
    }
}
