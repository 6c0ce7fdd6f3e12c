/*
 * Wraps native dialog and combo-box objects, held through unsafe pointers, in managed classes, and
 * adds a palette wizard that holds a palette and a color model. Each wrapper's Dispose(true)
 * releases its native side first, through DeleteNativeDialog, ReleaseResources or ReleaseProxy.
 * For the combo boxes, a finally block then makes sure base.Dispose is still reached. The
 * projection combo box keeps a bit-mask filter, and changing Geographical or GoogleMapPredefined
 * rebuilds its list with the current projection string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using LANNOLOR.Generic.MikeZero.MzChart;

namespace LANNOLOR.Generic.MikeZero.MzFC
{
	public partial class MzFileGeoConvertDlg : IDisposable
	{
		private unsafe CMzFileGeoConvertDlg* m_pMzFileGeoConvertDlg;

		protected virtual void Dispose(bool disposing)
		{
			// Native teardown runs only on explicit disposal, and a call with false does nothing
			// in this class.
			if (disposing)
			{
				DeleteNativeDialog();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

namespace LANNOLOR.Generic.MikeZero.MzFC
{
	public class MzPRJParser
	{		
		public MzPRJParser()
		{

		}
	}
		
}

namespace LANNOLOR.Generic.MikeZero.MzFC
{
	public class MzMapProjection
	{
		public static unsafe string Local
		{
			get
			{
				// new string copies the null-terminated native text into a managed string, so the
				// returned value no longer depends on the native buffer.
				return new string(CMzMapProjection.GetMapProjectionString(CMzMapProjection.EMapProjectionString.Local));
			}
		}
		public MzMapProjection()
		{

		}
	}
}

namespace LANNOLOR.Generic.MikeZero.MzFC
{
	/// <summary>
	/// Summary description for MzMapProjectionComboBox.
	/// </summary>
	public partial class MzMapProjectionComboBox : ComboBox
	{
		private bool _bGoogleMapPredefined;

		private string _MapProjection;

		private int _MapProjectionFilter;

		protected List<string> m_cslMapProjection;

		private System.ComponentModel.Container components = null;

		public string MapProjection
		{
			get
			{
				return _MapProjection;
			}
		}

		public int MapProjectionFilter
		{
			get
			{
				return _MapProjectionFilter;
			}
			set
			{
				_MapProjectionFilter = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Geographical
		{
			get
			{
				// True only when the filter has no bit other than 2 set: a filter of 2 or 0 gives
				// true, while 6 gives 6 & 2 = 2, which is not 6, so false.
				return (MapProjectionFilter & 2) == MapProjectionFilter;
			}
			set
			{
				if (value)
				{
					MapProjectionFilter |= 2;
				}
				else
				{
					// This clears only bit 2 and keeps every other filter bit, e.g. 6 becomes 4.
					MapProjectionFilter &= ~2;
				}
				// Rebuilds the list after every filter change, passing the current projection
				// string.
				BuildCombo(MapProjection);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool GoogleMapPredefined
		{
			get
			{
				return _bGoogleMapPredefined;
			}
			set
			{
				_bGoogleMapPredefined = value;
				BuildCombo(MapProjection);
			}
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SelectionChangeCommitted += new System.EventHandler(this.MzMapProjectionComboBox_SelectionChangeCommitted);
			this.ResumeLayout(false);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			// The finally makes sure base.Dispose(true) runs even if ReleaseResources throws. The
			// non-disposing path skips ReleaseResources and only disposes the base.
			if (disposing)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			base.Dispose(false);
		}
	}
}

namespace LANNOLOR.Generic.MikeZero.MzFC
{
	public partial class MzMapProjectionComboBoxEx : ComboBox
	{
		private unsafe CMapProjectionComboBoxProxy* _pMapProjProxy;

		private bool _bGeographical;

		private bool _bGoogleMapPredefined;

		private bool _ReEnter;

		private System.ComponentModel.Container components = null;

		public unsafe MzMapProjectionComboBoxEx()
		{
			// If InitializeComponent throws, constructed stays false and the finally disposes the
			// half-built control before the exception propagates.
			bool constructed = false;
			try
			{
				this._pMapProjProxy = null;
				this._bGeographical = false;
				// The parameterless constructor defaults to a non-geographical list with the
				// Google map entries predefined.
				this._bGoogleMapPredefined = true;
				this._ReEnter = false;
				this.InitializeComponent();
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}


		public unsafe MzMapProjectionComboBoxEx(bool bGeographical, bool bGoogleMapPredefined)
		{
			bool constructed = false;
			try
			{
				this._pMapProjProxy = null;
				this._bGeographical = bGeographical;
				this._bGoogleMapPredefined = bGoogleMapPredefined;
				this._ReEnter = false;
				this.InitializeComponent();
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Geographical
		{
			get
			{
				return this._bGeographical;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool GoogleMapPredefined
		{
			get
			{
				return this._bGoogleMapPredefined;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new ComboBox.ObjectCollection Items
		{
			get
			{
				return base.Items;
			}
		}

		protected override unsafe void OnDropDown(EventArgs e)
		{
			// The native proxy receives the current selected index before the base class raises
			// the DropDown event. Both constructors set the pointer to null.
			CMapProjectionComboBoxProxy.OnDropDown(this._pMapProjProxy, base.SelectedIndex);
			base.OnDropDown(e);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseProxy();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			base.Dispose(false);
		}
	}
}

namespace LANNOLOR.Generic.MikeZero.MzFC
{
	public partial class MzMapProjectionsDlg : IDisposable
	{
		private unsafe CMzMapProjectionsDlg* m_pMzMapProjectionsDlg;

		public unsafe void SetMapProjectionFilter(int nMapProjectionFilter)
		{
			CMzMapProjectionsDlg.SetMapProjectionFilter(this.m_pMzMapProjectionsDlg, nMapProjectionFilter);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				DeleteNativeDialog();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

namespace LANNOLOR.Generic.MikeZero.MzFC
{
	public class MzPaletteWizard
	{
		private MzPalette m_Palette;

		private EMzColorModel m_ColorModel;

		public MzPalette Palette
		{
			get
			{
				return m_Palette;
			}
			set
			{
				m_Palette = value;
			}
		}

		public MzPaletteWizard(MzPalette palette)
		{
			// Rejects null here, though the parameterless constructor and the Palette setter both
			// allow a null palette.
			if (palette == null)
			{
				throw new ArgumentNullException();
			}
			m_Palette = palette;
			// Both constructors start with the MMARGB color model.
			m_ColorModel = EMzColorModel.MMARGB;
		}

		public MzPaletteWizard()
		{
			m_Palette = null;
			m_ColorModel = EMzColorModel.MMARGB;
		}
	}
}
