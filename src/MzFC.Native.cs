// The native halves of the MzFC classes, written in C# as unmanaged structs.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LANNOLOR.Generic.MikeZero.MzFC
{
	internal static unsafe class CNativeHeap
	{
		public static T* New<T>() where T : unmanaged
		{
			T* p = (T*)Marshal.AllocHGlobal(sizeof(T));
			*p = default(T);
			return p;
		}

		// Frees p once and sets it to null, so that a second call does no harm.
		public static void Delete<T>(ref T* p) where T : unmanaged
		{
			if (p != null)
			{
				Marshal.FreeHGlobal((IntPtr)p);
				p = null;
			}
		}
	}

	internal unsafe struct CMzMapProjection
	{
		public enum EMapProjectionString
		{
			Local,
			Geographical,
			GoogleMap
		}

		// Each string is allocated once and stays valid for the life of the process.
		private static readonly IntPtr[] s_MapProjectionStrings =
		{
			Marshal.StringToHGlobalUni("LOCAL"),
			Marshal.StringToHGlobalUni("LONG/LAT"),
			Marshal.StringToHGlobalUni("WGS 84 / Pseudo-Mercator")
		};

		public static char* GetMapProjectionString(EMapProjectionString eMapProjection)
		{
			return (char*)s_MapProjectionStrings[(int)eMapProjection];
		}

		// The projections on offer: the local one always, then the geographical and the
		// predefined web-map one where they are asked for.
		public static List<string> GetMapProjectionStrings(bool bGeographical, bool bGoogleMap)
		{
			List<string> list = new List<string>();
			list.Add(new string(GetMapProjectionString(EMapProjectionString.Local)));
			if (bGeographical)
			{
				list.Add(new string(GetMapProjectionString(EMapProjectionString.Geographical)));
			}
			if (bGoogleMap)
			{
				list.Add(new string(GetMapProjectionString(EMapProjectionString.GoogleMap)));
			}
			return list;
		}
	}

	internal unsafe struct CMapProjectionComboBoxProxy
	{
		// A weak GCHandle to the control, so that the proxy does not keep it alive.
		public IntPtr m_hControl;

		public static void OnDropDown(CMapProjectionComboBoxProxy* pProxy, int selectedIndex)
		{
			MzMapProjectionComboBoxEx control = (MzMapProjectionComboBoxEx)GCHandle.FromIntPtr(pProxy->m_hControl).Target;
			control.Items.Clear();
			control.Items.AddRange(CMzMapProjection.GetMapProjectionStrings(control.Geographical, control.GoogleMapPredefined).ToArray());
			control.SelectedIndex = selectedIndex;
		}
	}

	internal unsafe struct CMzMapProjectionsDlg
	{
		// The same bit filter as MzMapProjectionComboBox.MapProjectionFilter.
		public int m_nMapProjectionFilter;

		public static void SetMapProjectionFilter(CMzMapProjectionsDlg* pDlg, int nMapProjectionFilter)
		{
			pDlg->m_nMapProjectionFilter = nMapProjectionFilter;
		}
	}

	internal struct CMzFileGeoConvertDlg
	{
	}
}
