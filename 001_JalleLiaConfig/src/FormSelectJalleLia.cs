/*
 * Lets the user pick one connected device from a list box. UpdateJalleLiaList copies the shared
 * device list into _jalleliaList and adds one text row per device, so row i always stands for
 * _jalleliaList[i]. The selection handler maps the chosen row to SelectedJalleLia. A double-click
 * on a row, or the OK button, ends the dialog with OK. When shown modally with fewer than two
 * devices, the dialog cancels itself.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Utiles.JalleLia;
using Utiles.GUI;
using Utiles.Log;

namespace JalleLiaConfig
{
    public partial class FormSelectJalleLia : Form
    {
        /// <summary>
        /// Updated before the base call, so VisibleChanged handlers already see the new value.
        /// </summary>
        internal bool FormVisible;
        private JalleLia[] _jalleliaList;

        public FormSelectJalleLia()
        {
            InitializeComponent();

            lbJalleliaList.SelectionMode = SelectionMode.One;
            lbJalleliaList.MouseDoubleClick += (sender, e) =>
               {
                   // A double-click on empty space below the rows returns NoMatches and is
                   // ignored, even when a row is already selected.
                   if (lbJalleliaList.SelectedIndex >= 0 && lbJalleliaList.IndexFromPoint(e.Location) != ListBox.NoMatches)
                       bOK.PerformClick();
               };
            lbJalleliaList.SelectedIndexChanged += (sender, e) =>
            {
                // Clearing the items resets the index to -1, which also clears SelectedJalleLia here.
                if (lbJalleliaList.SelectedIndex < 0)
                    SelectedJalleLia = null;
                else
                    SelectedJalleLia = _jalleliaList[lbJalleliaList.SelectedIndex];
            };

            bOK.Click += (sender, e) => DialogResult = DialogResult.OK;

            TranslateForm();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            FormVisible = Visible;
            base.OnVisibleChanged(e);
        }

        private void TranslateForm()
        {
            Text = TranslationManager.T("Select the JalleLia to configure");
            lJalleLiaListHeader.Text = TranslationManager.T("JalleLia list");
        }

        internal void UpdateJalleLiaList(JalleLia selectJallelia)
        {
            // The list is copied under the same lock other code uses, so later enumeration cannot
            // clash with changes to the shared list.
            lock (Program.CurrentJalleLiaList)
                _jalleliaList = Program.CurrentJalleLiaList.ToArray();

            Program.Log.WriteTextLine(MessageLogLevel.Information, "Updating JalleLia selection list, count=" + _jalleliaList.Length);

            lbJalleliaList.BeginUpdate();
            lbJalleliaList.Items.Clear();

            foreach (JalleLia jallelia in _jalleliaList)
            {
                try
                {
                    // This log line is inside the try because reading device properties may throw
                    // for a failing device.
                    Program.Log.WriteTextLine(MessageLogLevel.Information, "index=" + lbJalleliaList.Items.Count + ", " + jallelia.HidDevice.Product + " (" + jallelia.SerialNumber + ")");

                    string item;
                    // Receiver is checked before transmitter. For example, a receiver in
                    // bootloader mode shows as "JalleLia-Ring-Wireless-Rx (Bootloader mode)".
                    if (jallelia.IsRfReceiver)
                        item = "JalleLia-Ring-Wireless-Rx";
                    else if (jallelia.IsRfTransmitter)
                        item = "JalleLia-Ring-Wireless-Tx";
                    else
                        item = "JalleLia";

                    if (jallelia.InBootloaderMode)
                        item += " (Bootloader mode)";

                    lbJalleliaList.Items.Add(item);
                    // Casting to object forces a reference comparison, bypassing any == overload
                    // on JalleLia.
                    if ((object)jallelia == (object)selectJallelia)
                        lbJalleliaList.SelectedIndex = lbJalleliaList.Items.Count - 1;
                }
                catch (Exception ex)
                {
                    // A failing device is logged and skipped; the rest of the list is still
                    // filled. It leaves the device array too, so rows and devices keep the same
                    // indices.
                    Program.Log.WriteTextLine(MessageLogLevel.Information, "Exception updating JalleLia element: " + ex);
                    // foreach keeps iterating the array it started with, so replacing
                    // _jalleliaList here does not disturb the loop.
                    _jalleliaList = _jalleliaList.Where(j => (object)j != (object)jallelia).ToArray();
                }
            }
            // When nothing matched selectJallelia, or it was null, the first entry is selected.
            if ((lbJalleliaList.SelectedIndex < 0) && (lbJalleliaList.Items.Count > 0))
                lbJalleliaList.SelectedIndex = 0;

            lbJalleliaList.EndUpdate();



            // This runs after selection, so SelectedJalleLia still holds the only device when one
            // is present.
            if (Modal && _jalleliaList.Length < 2)
                DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Set only by the SelectedIndexChanged handler, so it always follows the list box
        /// selection.
        /// </summary>
        internal JalleLia SelectedJalleLia { get; private set; }
    }
}
