/*
 * Drives the MzFC wrappers under xunit. The tests check the palette wizard's null check, the local
 * projection name, and how both combo boxes fill their lists and keep their selection as their
 * flags change. They also check that the dialogs store their filter in native memory and can
 * release it more than once. Two nested subclasses reach protected hooks, so tests can raise the
 * events a user would raise.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using LANNOLOR.Generic.MikeZero.MzChart;
using LANNOLOR.Generic.MikeZero.MzFC;
using Xunit;

namespace MzFCTests
{
	public class MzFCTests
	{
		private const string WebMap = "WGS 84 / Pseudo-Mercator";

		private class ComboBox : MzMapProjectionComboBox
		{
			public void Commit(int index)
			{
				// Setting SelectedIndex alone does not raise SelectionChangeCommitted, so the
				// event is raised here as a user pick would raise it.
				SelectedIndex = index;
				OnSelectionChangeCommitted(EventArgs.Empty);
			}
		}

		private class ComboBoxEx : MzMapProjectionComboBoxEx
		{
			public ComboBoxEx(bool bGeographical, bool bGoogleMapPredefined) : base(bGeographical, bGoogleMapPredefined)
			{
			}

			public void OpenList()
			{
				// Raises the drop-down event directly, so the refill can be tested without opening
				// a visible list.
				OnDropDown(EventArgs.Empty);
			}
		}

		private static string[] Items(System.Windows.Forms.ComboBox.ObjectCollection items)
		{
			return items.Cast<string>().ToArray();
		}

		[Fact]
		public void PaletteWizardRejectsNullAndKeepsPalette()
		{
			Assert.Throws<ArgumentNullException>(() => new MzPaletteWizard(null));
			MzPalette palette = new MzPalette();
			Assert.Same(palette, new MzPaletteWizard(palette).Palette);
		}

		[Fact]
		public void LocalProjectionIsLOCAL()
		{
			Assert.Equal("LOCAL", MzMapProjection.Local);
		}

		[Fact]
		public void ComboBoxListsLocalThenWebMapAndCommitsSelection()
		{
			using (ComboBox box = new ComboBox())
			{
				Assert.Equal(new[] { "LOCAL" }, Items(box.Items));
				Assert.Equal("LOCAL", box.MapProjection);
				box.GoogleMapPredefined = true;
				Assert.Equal(new[] { "LOCAL", WebMap }, Items(box.Items));
				box.Commit(1);
				Assert.Equal(WebMap, box.MapProjection);
			}
		}

		[Fact]
		public void ComboBoxGeographicalKeepsSelectionOrFallsBackToFirst()
		{
			using (ComboBox box = new ComboBox())
			{
				box.GoogleMapPredefined = true;
				box.Commit(1);
				// LONG/LAT is inserted at index 1, so the kept web-map selection moves from index
				// 1 to 2.
				box.Geographical = true;
				Assert.Equal(new[] { "LOCAL", "LONG/LAT", WebMap }, Items(box.Items));
				Assert.Equal(WebMap, box.MapProjection);
				Assert.Equal(2, box.SelectedIndex);
				box.Commit(1);
				Assert.Equal("LONG/LAT", box.MapProjection);
				// LONG/LAT is no longer offered, so the selection falls back to index 0.
				box.Geographical = false;
				Assert.Equal("LOCAL", box.MapProjection);
				Assert.Equal(0, box.SelectedIndex);
			}
		}

		[Fact]
		public void ComboBoxExDropDownFillsListForItsFlagsAndKeepsIndex()
		{
			using (ComboBoxEx box = new ComboBoxEx(true, false))
			{
				// The extra item makes index 1 exist before the list opens. The refill replaces
				// the items but keeps that index.
				box.Items.Add("stale");
				box.SelectedIndex = 1;
				box.OpenList();
				Assert.Equal(new[] { "LOCAL", "LONG/LAT" }, Items(box.Items));
				Assert.Equal(1, box.SelectedIndex);
				// The using block disposes the box a second time, so disposal has to cope with
				// being repeated.
				box.Dispose();
			}
		}

		// Reads a wrapper's private pointer to its native dialog; Mono's FieldInfo.GetValue
		// boxes pointer fields wrongly, so the field is loaded by a dynamic method instead.
		private static IntPtr NativeDialog(object wrapper, string field)
		{
			// Passing true skips visibility checks, so the emitted code may load the wrapper's
			// private field.
			DynamicMethod read = new DynamicMethod("Read", typeof(IntPtr), new[] { typeof(object) }, typeof(MzFCTests), true);
			ILGenerator il = read.GetILGenerator();
			il.Emit(OpCodes.Ldarg_0);
			il.Emit(OpCodes.Ldfld, wrapper.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance));
			il.Emit(OpCodes.Ret);
			return (IntPtr)read.Invoke(null, new[] { wrapper });
		}

		[Fact]
		public unsafe void DialogsHoldFilterAndDeleteNativeDialogOnce()
		{
			MzMapProjectionsDlg projectionsDlg = new MzMapProjectionsDlg();
			// 6 sets bits 1 and 2. The value is read back from the native struct, not from the
			// wrapper.
			projectionsDlg.SetMapProjectionFilter(6);
			Assert.Equal(6, ((CMzMapProjectionsDlg*)NativeDialog(projectionsDlg, "m_pMzMapProjectionsDlg"))->m_nMapProjectionFilter);
			MzFileGeoConvertDlg geoConvertDlg = new MzFileGeoConvertDlg();
			Assert.NotEqual(IntPtr.Zero, NativeDialog(geoConvertDlg, "m_pMzFileGeoConvertDlg"));
			// The second Dispose of each dialog finds a null pointer, and both pointers end at
			// zero.
			projectionsDlg.Dispose();
			projectionsDlg.Dispose();
			geoConvertDlg.Dispose();
			geoConvertDlg.Dispose();
			Assert.Equal(IntPtr.Zero, NativeDialog(projectionsDlg, "m_pMzMapProjectionsDlg"));
			Assert.Equal(IntPtr.Zero, NativeDialog(geoConvertDlg, "m_pMzFileGeoConvertDlg"));
		}
	}
}
