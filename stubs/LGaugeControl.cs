// A plain stand-in for the LGauge ActiveX control, which runs only on Windows with the control registered.
// It records the calls it gets, keeps the sinks advised on its one connection point, and fires events to them when told to.
namespace LGAUGELib.Stubs {
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;

	public class LGaugeControl : LGauge, IConnectionPointContainer, IConnectionPoint {
		private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
		public List<string> Calls = new List<string>();
		private Dictionary<int,_DLGaugeEvents> m_Sinks = new Dictionary<int,_DLGaugeEvents>();
		private int m_LastCookie;
		private _DLGaugeEvents_Event m_Provider;

		/// <summary>
		/// These only add their name to Calls, unlike the control they stand in for, which acts on
		/// them.
		/// </summary>
		public void ShowPropertyPage() { Calls.Add("ShowPropertyPage"); }
		public void Redraw() { Calls.Add("Redraw"); }
		public void RedrawStatic() { Calls.Add("RedrawStatic"); }
		public void AboutBox() { Calls.Add("AboutBox"); }

		public int SinkCount { get { return m_Sinks.Count; } }
		public void Fire(Action<_DLGaugeEvents> raise) {
			foreach(_DLGaugeEvents sink in new List<_DLGaugeEvents>(m_Sinks.Values)) raise(sink);
		}

		public void FindConnectionPoint(ref Guid riid,out IConnectionPoint ppCP) {
			if(riid != typeof(_DLGaugeEvents).GUID) throw new COMException("No such connection point",CONNECT_E_NOCONNECTION);
			ppCP = this;
		}
		/// <summary>
		/// Any sink is cast to _DLGaugeEvents, so one of another type throws InvalidCastException
		/// here rather than giving a COM connection error.
		/// </summary>
		public void Advise(object pUnkSink,out int pdwCookie) {
			pdwCookie = ++m_LastCookie;
			m_Sinks.Add(pdwCookie,(_DLGaugeEvents)pUnkSink);
		}
		public void Unadvise(int dwCookie) {
			if(!m_Sinks.Remove(dwCookie)) throw new COMException("No such connection",CONNECT_E_NOCONNECTION);
		}
		/// <summary>
		/// These four throw, whereas COM expects a connection point and its container to answer
		/// them.
		/// </summary>
		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }
		public void GetConnectionInterface(out Guid pIID) { throw new NotImplementedException(); }
		public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotImplementedException(); }
		public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }

		private _DLGaugeEvents_Event Provider {
			get {
				if(m_Provider == null) {
					Type type = typeof(_DLGaugeEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider;
					m_Provider = (_DLGaugeEvents_Event)Activator.CreateInstance(type,BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,null,new object[] { this },null);
				}
				return m_Provider;
			}
		}
		public event _DLGaugeEvents_ChangeEventHandler Change { add { Provider.Change += value; } remove { Provider.Change -= value; } }
		public event _DLGaugeEvents_SlideEventHandler Slide { add { Provider.Slide += value; } remove { Provider.Slide -= value; } }
		public event _DLGaugeEvents_ClickEventHandler Click { add { Provider.Click += value; } remove { Provider.Click -= value; } }
		public event _DLGaugeEvents_DblClickEventHandler DblClick { add { Provider.DblClick += value; } remove { Provider.DblClick -= value; } }
		public event _DLGaugeEvents_KeyDownEventHandler KeyDown { add { Provider.KeyDown += value; } remove { Provider.KeyDown -= value; } }
		public event _DLGaugeEvents_KeyPressEventHandler KeyPress { add { Provider.KeyPress += value; } remove { Provider.KeyPress -= value; } }
		public event _DLGaugeEvents_KeyUpEventHandler KeyUp { add { Provider.KeyUp += value; } remove { Provider.KeyUp -= value; } }
		public event _DLGaugeEvents_MouseDownEventHandler MouseDown { add { Provider.MouseDown += value; } remove { Provider.MouseDown -= value; } }
		public event _DLGaugeEvents_MouseMoveEventHandler MouseMove { add { Provider.MouseMove += value; } remove { Provider.MouseMove -= value; } }
		public event _DLGaugeEvents_MouseUpEventHandler MouseUp { add { Provider.MouseUp += value; } remove { Provider.MouseUp -= value; } }
	}
}
