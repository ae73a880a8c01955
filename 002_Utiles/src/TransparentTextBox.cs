/*
 * A TextBox that sets the Opaque and SupportsTransparentBackColor styles in both constructors and
 * adds one extra bit to the extended window style whenever its window parameters are built.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Utiles
{
    public class TransparentTextBox : TextBox
    {
        // Constructors
        public TransparentTextBox() {
            this.SetStyle(ControlStyles.Opaque, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
		public TransparentTextBox(IContainer container) {
            this.SetStyle(ControlStyles.Opaque, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
		// properties
        protected override CreateParams CreateParams {
            get {
                CreateParams createParams = base.CreateParams;
                // OR-ing the bit in, instead of assigning it, keeps every extended style the base
                // TextBox already set.
                createParams.ExStyle |= 0x20;
                return createParams;
            }
        }
    }
}
