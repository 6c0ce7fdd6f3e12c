/*
 * These are the managed halves of the MzFC wrappers. Each dialog allocates its zeroed native
 * struct when it is constructed and frees it through a delete that nulls the pointer, so a
 * repeated release does nothing. The plain combo box rebuilds its items from its flags. The
 * extended one keeps a native proxy that reaches back to it through a weak handle.
 */
using System;
using System.Runtime.InteropServices;

namespace LANNOLOR.Generic.MikeZero.MzFC
{
	public partial class MzFileGeoConvertDlg
	{
		public unsafe MzFileGeoConvertDlg()
		{
			m_pMzFileGeoConvertDlg = CNativeHeap.New<CMzFileGeoConvertDlg>();
		}

		private unsafe void DeleteNativeDialog()
		{
			CNativeHeap.Delete(ref m_pMzFileGeoConvertDlg);
		}
	}

	public partial class MzMapProjectionsDlg
	{
		public unsafe MzMapProjectionsDlg()
		{
			m_pMzMapProjectionsDlg = CNativeHeap.New<CMzMapProjectionsDlg>();
		}

		private unsafe void DeleteNativeDialog()
		{
			CNativeHeap.Delete(ref m_pMzMapProjectionsDlg);
		}
	}

	public partial class MzMapProjectionComboBox
	{
		public MzMapProjectionComboBox()
		{
			InitializeComponent();
			// A null projection is never in the list, so the first build selects the first item.
			BuildCombo(null);
		}

		private void BuildCombo(string mapProjection)
		{
			// Bit 2 is read here, not Geographical, which also reads true for a filter of 0.
			m_cslMapProjection = CMzMapProjection.GetMapProjectionStrings((MapProjectionFilter & 2) != 0, GoogleMapPredefined);
			Items.Clear();
			Items.AddRange(m_cslMapProjection.ToArray());
			// IndexOf gives -1 for null or for a projection no longer offered, so Max falls back
			// to index 0. For example, LONG/LAT becomes LOCAL once the geographical choice is
			// turned off.
			SelectedIndex = Math.Max(m_cslMapProjection.IndexOf(mapProjection), 0);
			_MapProjection = (string)SelectedItem;
		}

		private void MzMapProjectionComboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// Only a user commit updates the remembered projection; BuildCombo then tries to keep
			// it.
			_MapProjection = (string)SelectedItem;
		}

		private void ReleaseResources()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
	}

	public partial class MzMapProjectionComboBoxEx
	{
		private unsafe void InitializeComponent()
		{
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._pMapProjProxy = CNativeHeap.New<CMapProjectionComboBoxProxy>();
			this._pMapProjProxy->m_hControl = GCHandle.ToIntPtr(GCHandle.Alloc(this, GCHandleType.Weak));
			// Mono sizes the list before OnDropDown and opens it only when it holds items, so it is
			// filled once here.
			CMapProjectionComboBoxProxy.OnDropDown(this._pMapProjProxy, -1);
		}

		private unsafe void ReleaseProxy()
		{
			if (this._pMapProjProxy != null)
			{
				// The handle is read out of the proxy's memory, so it has to be freed before that
				// memory is deleted.
				GCHandle.FromIntPtr(this._pMapProjProxy->m_hControl).Free();
				CNativeHeap.Delete(ref this._pMapProjProxy);
			}
		}
	}
}
