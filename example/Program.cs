/*
 * Opens one window, titled with the local projection name, that holds two map projection pickers.
 * The first is told to offer the geographical choice, and the second is built with both extra
 * choices on.
 */
using System;
using System.Windows.Forms;
using LANNOLOR.Generic.MikeZero.MzFC;

namespace MzFCExample
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Form form = new Form();
			form.Text = "MzFC example - projection " + MzMapProjection.Local;
			MzMapProjectionComboBox comboBox = new MzMapProjectionComboBox();
			comboBox.Geographical = true;
			comboBox.SetBounds(12, 12, 260, 24);
			MzMapProjectionComboBoxEx comboBoxEx = new MzMapProjectionComboBoxEx(true, true);
			comboBoxEx.SetBounds(12, 48, 260, 24);
			form.Controls.Add(comboBox);
			form.Controls.Add(comboBoxEx);
			Application.Run(form);
		}
	}
}
