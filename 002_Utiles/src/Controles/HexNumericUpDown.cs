using System;
using System.Globalization;
using System.Windows.Forms;

namespace Utiles.Controles
{
	/// <summary>
	/// NumericUpDown que, en modo Hexadecimal, muestra y acepta todo el rango de 32 bits sin signo
	/// (el control base se desborda por encima de 0x7FFFFFFF), con al menos MinimumLength cifras.
	/// </summary>
	public class HexNumericUpDown : NumericUpDown
	{
		int _minimumLength;

		public int MinimumLength
		{
			get { return _minimumLength; }
			set
			{
				_minimumLength = value;
				UpdateEditText();
			}
		}

		/// <summary>
		/// Aplica el texto escrito, si lo hay, y muestra el valor
		/// </summary>
		protected override void UpdateEditText()
		{
			if (!Hexadecimal)
			{
				base.UpdateEditText();
				return;
			}
			if (UserEdit)
			{
				uint valor;
				bool valido = uint.TryParse(Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out valor);
				UserEdit = false;
				if (valido)
					Value = Math.Max(Minimum, Math.Min(Maximum, valor));
			}
			string texto = ((uint)Value).ToString("X" + _minimumLength);
			// ChangingText sólo si el texto cambia: si no, no llega TextChanged que lo borre y se
			// perdería la siguiente edición del usuario
			if (texto != Text)
			{
				ChangingText = true;
				Text = texto;
			}
		}

		// El control base analiza el texto escrito con Int32 en ValidateEditText y en las flechas
		protected override void ValidateEditText()
		{
			if (Hexadecimal)
				UpdateEditText();
			else
				base.ValidateEditText();
		}

		public override void UpButton()
		{
			ValidateEditText();
			base.UpButton();
		}

		public override void DownButton()
		{
			ValidateEditText();
			base.DownButton();
		}
	}
}
