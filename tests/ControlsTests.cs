/*
 * Unit tests for single controls and helpers, each built directly and, where it needs a window
 * handle, shown inside a throwaway Form so that messages and layout run. They cover the circular
 * buffer wrapping around, hexadecimal text above the signed 32-bit range, the wait dialog's error
 * and cancel results, a tab control that loses the page holding the focus, a group box that drives
 * its children's Enabled state, and a log list view that is filled from another thread before it
 * has a handle.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Utiles.Collections;
using Utiles.Controles;
using Utiles.GUI;
using Xunit;

namespace JalleLiaConfig.Tests
{
    public class ControlsTests
    {
        [Fact]
        public void CircularBufferKeepsTheNewestWithTheOldestFirst()
        {
            // Five values go into three slots, so 1 and 2 are overwritten and indexes 0 to 2 read
            // 3, 4 and 5, oldest first.
            var buffer = new CircularBuffer<int>(3);
            for (int i = 1; i <= 5; i++)
                buffer.Add(i);
            Assert.Equal(3, buffer.Count);
            Assert.Equal(new[] { 3, 4, 5 }, new[] { buffer[0], buffer[1], buffer[2] });
            // After Clear, the next Add must land at index 0 again rather than carry on from the
            // old write position.
            buffer.Clear();
            buffer.Add(7);
            Assert.Equal(1, buffer.Count);
            Assert.Equal(7, buffer[0]);
        }

        [Fact]
        public void HexNumericUpDownShowsAndParsesAddressesAbove7FFFFFFF()
        {
            // In the order FormMain sets them: designer first, then the range, then the values.
            var ud = new HexNumericUpDown { Hexadecimal = true, MinimumLength = 0, Value = 0 };
            ud.Minimum = 0;
            ud.Maximum = 0xFFFFFFFF;
            // MinimumLength 8 pads the text with zeros, so a value of 0 shows as eight zeros.
            ud.MinimumLength = 8;
            using (var form = new Form())
            {
                form.Controls.Add(ud);
                form.Show();
                Assert.Equal("00000000", ud.Text);
                // 0x80000001 is above int.MaxValue, so this assertion fails if the text goes
                // through a signed 32-bit parse.
                ud.Text = "80000001";
                Assert.Equal(0x80000001, ud.Value);
                ud.Value = 0xFFFFFFFE;
                Assert.Equal("FFFFFFFE", ud.Text);
            }
        }

        [Fact]
        public void FormEsperarReportsErrorsAndCancellation()
        {
            var fe = new FormEsperar { MostrarMensajeError = false };
            // With MostrarMensajeError false, no message box stops the call, so the throwing work
            // returns Error straight away and its exception is kept in UltimoError.
            var result = fe.MostrarDialogo(null, (s, e) => { throw new InvalidOperationException("roto"); }, null, "...", false);
            Assert.Equal(ResultadoOperacionAsincrona.Error, result);
            Assert.Equal("roto", fe.UltimoError.Message);

            bool cancelled = false;
            fe = new FormEsperar("Cancel");
            // Once the dialog is up, this clicks its second control, expected to be the Cancel
            // button. The work loop ends only when the cancel handler sets the flag, so a broken
            // cancel path hangs the test here.
            fe.Shown += (s, e) => ((Button)fe.Controls[1]).PerformClick();
            result = fe.MostrarDialogo(null, (s, e) => { while (!cancelled) Thread.Sleep(10); }, (s, e) => cancelled = true, "...", true);
            Assert.Equal(ResultadoOperacionAsincrona.Cancelado, result);
        }

        [Fact]
        public void TabControlExLosesThePageHoldingTheFocus()
        {
            // As when the device goes away, or another is selected, while a control on a later
            // page has the focus.
            var tabs = new TabControlEx();
            var page = new TabPage("Calibration");
            var button = new Button();
            page.Controls.Add(button);
            tabs.TabPages.Add(new TabPage("Motion"));
            tabs.TabPages.Add(page);
            using (var form = new Form())
            {
                form.Controls.Add(tabs);
                form.Show();
                tabs.SelectedTab = page;
                button.Focus();
                // All pages are removed while a button on the selected page has the focus.
                // SelectedIndex must drop to -1, and the Refresh that follows must paint without
                // throwing.
                tabs.TabPages.Clear();
                Assert.Equal(-1, tabs.SelectedIndex);
                tabs.Refresh();
            }
        }

        [Fact]
        public void CheckGroupBoxEnablesItsChildrenOnlyWhileChecked()
        {
            var group = new CheckGroupBox();
            var slider = new TrackBarEx { Enabled = false };
            group.Controls.Add(slider);
            int changes = 0;
            group.CheckedChanged += delegate { changes++; };
            group.Checked = true;
            Assert.True(slider.Enabled);
            group.Checked = false;
            Assert.False(slider.Enabled);
            // One CheckedChanged for each of the two assignments.
            Assert.Equal(2, changes);
        }

        [Fact]
        public void LogListViewKeepsTheLastMessagesSentBeforeItIsShown()
        {
            var lv = new LogListView { MaxLogMessageCount = 3, View = View.Details, VirtualMode = true };
            // Five messages are logged from a worker thread that finishes before the list view is
            // even placed on a form. The cap of three must keep m2 to m4, and row 0 must hold the
            // oldest of them.
            var sender = new Thread(() =>
            {
                for (int i = 0; i < 5; i++)
                    lv.LogMessage("Prueba", 5, "m" + i, DateTime.UtcNow);
            });
            sender.Start();
            sender.Join();
            using (var form = new Form())
            {
                form.Controls.Add(lv);
                form.Show();
                Application.DoEvents();
                Assert.Equal(3, lv.VirtualListSize);
                Assert.Equal("m2", lv.Items[0].SubItems[3].Text);
                Assert.Equal("m4", lv.Items[2].SubItems[3].Text);
            }
        }
    }
}
