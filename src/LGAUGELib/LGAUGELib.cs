/*
 * Wraps an ActiveX gauge control for .NET and turns its outgoing COM event calls into ordinary
 * .NET events. Method calls such as Redraw go straight through the _DLGauge dispatch interface to
 * the control. For events, subscribing on the class is routed through _DLGaugeEvents_Event to
 * _DLGaugeEvents_EventProvider. The provider finds the control's connection point for
 * _DLGaugeEvents and advises one _DLGaugeEvents_SinkHelper per subscribed handler. Each helper
 * forwards the control's callback to the delegate it holds. Connection point, helper list and
 * cookies are shared state, guarded by the provider's lock.
 */
namespace LGAUGELib {
	using System;
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;

	/// <summary>
	/// Receives the control's event calls as the _DLGaugeEvents sink. The provider fills in one
	/// delegate field per helper, so each helper normally forwards only one kind of event and
	/// ignores the rest.
	/// </summary>
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	public sealed class _DLGaugeEvents_SinkHelper : _DLGaugeEvents {
		/// <summary>
		/// Only the field matching the subscribed event is set by the provider; the other delegate
		/// fields stay null.
		/// </summary>
		public _DLGaugeEvents_MouseUpEventHandler m_MouseUpDelegate;
		public _DLGaugeEvents_MouseMoveEventHandler m_MouseMoveDelegate;
		public _DLGaugeEvents_MouseDownEventHandler m_MouseDownDelegate;
		public _DLGaugeEvents_KeyUpEventHandler m_KeyUpDelegate;
		public _DLGaugeEvents_KeyPressEventHandler m_KeyPressDelegate;
		public _DLGaugeEvents_KeyDownEventHandler m_KeyDownDelegate;
		public _DLGaugeEvents_DblClickEventHandler m_DblClickDelegate;
		public _DLGaugeEvents_ClickEventHandler m_ClickDelegate;
		public _DLGaugeEvents_SlideEventHandler m_SlideDelegate;
		public _DLGaugeEvents_ChangeEventHandler m_ChangeDelegate;
		/// <summary>
		/// Connection cookie that Advise writes when the helper is connected; Remove passes it back
		/// to Unadvise to disconnect exactly this helper.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Each forwarding method invokes its delegate only when one is set. Otherwise the
		/// control's call is silently ignored.
		/// </summary>
		public void MouseUp(short button,short shift,int x,int y) {
			if(m_MouseUpDelegate != null) { m_MouseUpDelegate(button,shift,x,y); return; }
		}
		public void MouseMove(short button,short shift,int x,int y) {
			if(m_MouseMoveDelegate != null) { m_MouseMoveDelegate(button,shift,x,y); return; }
		}
		public void MouseDown(short button,short shift,int x,int y) {
			if(m_MouseDownDelegate != null) { m_MouseDownDelegate(button,shift,x,y); return; }
		}
		/// <summary>
		/// keyCode is passed by ref, so a value the handler assigns flows back to the control
		/// through the sink call; KeyPress and KeyDown behave the same way.
		/// </summary>
		public void KeyUp(ref short keyCode,short shift) {
			if(m_KeyUpDelegate != null) { m_KeyUpDelegate(ref keyCode,shift); return; }
		}
		public void KeyPress(ref short keyAscii) {
			if(m_KeyPressDelegate != null) { m_KeyPressDelegate(ref keyAscii); return; }
		}
		public void KeyDown(ref short keyCode,short shift) {
			if(m_KeyDownDelegate != null) { m_KeyDownDelegate(ref keyCode,shift); return; }
		}
		public void DblClick() {
			if(m_DblClickDelegate != null) { m_DblClickDelegate(); return; }
		}
		public void Click() {
			if(m_ClickDelegate != null) { m_ClickDelegate(); return; }
		}
		public void Slide() {
			if(m_SlideDelegate != null) { m_SlideDelegate(); return; }
		}
		public void Change() {
			if(m_ChangeDelegate != null) { m_ChangeDelegate(); return; }
		}
		/// <summary>
		/// Internal, so only the provider in this assembly creates helpers; every delegate starts
		/// null and the cookie starts at zero until Advise assigns one.
		/// </summary>
		internal _DLGaugeEvents_SinkHelper() {
			m_dwCookie = 0;
			m_MouseUpDelegate = null;
			m_MouseMoveDelegate = null;
			m_MouseDownDelegate = null;
			m_KeyUpDelegate = null;
			m_KeyPressDelegate = null;
			m_KeyDownDelegate = null;
			m_DblClickDelegate = null;
			m_ClickDelegate = null;
			m_SlideDelegate = null;
			m_ChangeDelegate = null;
		}
	}
	[ComImport, Guid("A1158763-D290-11CF-BC8C-207402C10627"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FControl | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("LGAUGELib._DLGaugeEvents\0\0")]
	public partial class LGaugeClass : _DLGauge, LGauge, _DLGaugeEvents_Event {
		/// <summary>
		/// The extern members of this class have no managed body; the runtime forwards each call to
		/// the COM object. The dispatch ids match those on _DLGauge, so both paths reach the same
		/// member.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(90)]
		public virtual extern void ShowPropertyPage();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(91)]
		public virtual extern void Redraw();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(92)]
		public virtual extern void RedrawStatic();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-552)]
		public virtual extern void AboutBox();
		/// <summary>
		/// These events are served through the _DLGaugeEvents_Event mapping, which routes add and
		/// remove to _DLGaugeEvents_EventProvider.
		/// </summary>
		public virtual extern event _DLGaugeEvents_ChangeEventHandler Change;
		public virtual extern event _DLGaugeEvents_SlideEventHandler Slide;
		public virtual extern event _DLGaugeEvents_ClickEventHandler Click;
		public virtual extern event _DLGaugeEvents_DblClickEventHandler DblClick;
		public virtual extern event _DLGaugeEvents_KeyDownEventHandler KeyDown;
		public virtual extern event _DLGaugeEvents_KeyPressEventHandler KeyPress;
		public virtual extern event _DLGaugeEvents_KeyUpEventHandler KeyUp;
		public virtual extern event _DLGaugeEvents_MouseDownEventHandler MouseDown;
		public virtual extern event _DLGaugeEvents_MouseMoveEventHandler MouseMove;
		public virtual extern event _DLGaugeEvents_MouseUpEventHandler MouseUp;
	}
	/// <summary>
	/// CoClass lets C# code write new LGauge() and get an LGaugeClass instance; the interface
	/// combines the method and event views.
	/// </summary>
	[ComImport, Guid("A1158761-D290-11CF-BC8C-207402C10627"), CoClass(typeof(LGaugeClass))]
	public interface LGauge : _DLGauge, _DLGaugeEvents_Event {
	}
	/// <summary>
	/// The control's dispatch interface, so each call is resolved by its DispId rather than by
	/// vtable slot.
	/// </summary>
	[ComImport, Guid("A1158761-D290-11CF-BC8C-207402C10627"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
	public interface _DLGauge {
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(90)]
		void ShowPropertyPage();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(91)]
		void Redraw();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(92)]
		void RedrawStatic();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-552)]
		void AboutBox();
	}
	/// <summary>
	/// Outgoing interface that the control calls. Its GUID is the iid the provider asks the
	/// connection point container for.
	/// </summary>
	[ComImport, Guid("A1158762-D290-11CF-BC8C-207402C10627"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DLGaugeEvents {
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Change();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Slide();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-600)]
		void Click();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-601)]
		void DblClick();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-602)]
		void KeyDown(ref short KeyCode,short Shift);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-603)]
		void KeyPress(ref short KeyAscii);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-604)]
		void KeyUp(ref short KeyCode,short Shift);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-605)]
		void MouseDown(short Button,short Shift,[ComAliasName("stdole.OLE_XPOS_PIXELS")] int x,[ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-606)]
		void MouseMove(short Button,short Shift,[ComAliasName("stdole.OLE_XPOS_PIXELS")] int x,[ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-607)]
		void MouseUp(short Button,short Shift,[ComAliasName("stdole.OLE_XPOS_PIXELS")] int x,[ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
	}
	/// <summary>
	/// ComEventInterface names the provider type that implements these events for a COM object,
	/// pairing them with the _DLGaugeEvents source interface.
	/// </summary>
	[ComEventInterface(typeof(_DLGaugeEvents),typeof(_DLGaugeEvents_EventProvider)), ComVisible(false)]
	public interface _DLGaugeEvents_Event {
		event _DLGaugeEvents_ChangeEventHandler Change;
		event _DLGaugeEvents_SlideEventHandler Slide;
		event _DLGaugeEvents_ClickEventHandler Click;
		event _DLGaugeEvents_DblClickEventHandler DblClick;
		event _DLGaugeEvents_KeyDownEventHandler KeyDown;
		event _DLGaugeEvents_KeyPressEventHandler KeyPress;
		event _DLGaugeEvents_KeyUpEventHandler KeyUp;
		event _DLGaugeEvents_MouseDownEventHandler MouseDown;
		event _DLGaugeEvents_MouseMoveEventHandler MouseMove;
		event _DLGaugeEvents_MouseUpEventHandler MouseUp;
	}
	/// <summary>
	/// Keeps one advised sink per subscribed handler. For example, subscribing h1 to Click and h2
	/// to Change makes two helpers with two cookies on one connection point.
	/// </summary>
	internal sealed class _DLGaugeEvents_EventProvider : _DLGaugeEvents_Event {
		/// <summary>
		/// The control itself, cast from the source object. A later FindConnectionPoint is asked
		/// through it.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Null until the first subscription and again after the last one is removed; Add uses null
		/// as the signal to look it up.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Created together with m_ConnectionPoint and cleared together with it; Remove treats a
		/// null list as "nothing subscribed".
		/// </summary>
		private List<_DLGaugeEvents_SinkHelper> m_aEventSinkHelpers;

		public _DLGaugeEvents_EventProvider(object pSrcObj) {
			m_ConnectionPointContainer = (IConnectionPointContainer)pSrcObj;
		}
		/// <summary>
		/// Shared by every event's add accessor: the caller passes a lambda that stores its handler
		/// in the matching field of a fresh helper.
		/// </summary>
		private void Add(Action<_DLGaugeEvents_SinkHelper> set) {
			lock(this) {
				// Lazy lookup: the connection point is found only on first use, or again after
				// Remove has reset it to null.
				if(m_ConnectionPoint == null) {
					Guid iid = typeof(_DLGaugeEvents).GUID;
					m_ConnectionPointContainer.FindConnectionPoint(ref iid,out m_ConnectionPoint);
					m_aEventSinkHelpers = new List<_DLGaugeEvents_SinkHelper>();
				}
				// A new helper per subscription, so adding the same handler twice creates two
				// separate connections.
				_DLGaugeEvents_SinkHelper helper = new _DLGaugeEvents_SinkHelper();
				set(helper);
				// The helper joins the list only after Advise succeeds, so an exception from
				// Advise leaves the list unchanged.
				m_ConnectionPoint.Advise(helper,out helper.m_dwCookie);
				m_aEventSinkHelpers.Add(helper);
			}
		}
		/// <summary>
		/// get reads the field for this event, so a Click handler is matched only against helpers'
		/// m_ClickDelegate, not against other events.
		/// </summary>
		private void Remove(Delegate value,Func<_DLGaugeEvents_SinkHelper,Delegate> get) {
			lock(this) {
				// Removing a null handler, or removing before any subscription, does nothing.
				if(m_aEventSinkHelpers == null || value == null) return;
				// Find uses delegate equality and returns the first match, so a handler added
				// twice needs two removals to drop both connections.
				_DLGaugeEvents_SinkHelper helper = m_aEventSinkHelpers.Find(h => get(h) == value);
				if(helper == null) return;
				// Disconnects the sink before dropping it from the list, using the cookie saved
				// when it was advised.
				m_ConnectionPoint.Unadvise(helper.m_dwCookie);
				m_aEventSinkHelpers.Remove(helper);
				// Continuing the example: removing h1 leaves one helper; removing h2 empties the
				// list, so both fields reset and the next Add looks up the connection point again.
				if(m_aEventSinkHelpers.Count == 0) {
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
		}
		/// <summary>
		/// Each accessor pair differs only in which helper field it sets or reads; the shared logic
		/// lives in Add and Remove.
		/// </summary>
		public event _DLGaugeEvents_ChangeEventHandler Change {
			add { Add(h => h.m_ChangeDelegate = value); }
			remove { Remove(value,h => h.m_ChangeDelegate); }
		}
		public event _DLGaugeEvents_SlideEventHandler Slide {
			add { Add(h => h.m_SlideDelegate = value); }
			remove { Remove(value,h => h.m_SlideDelegate); }
		}
		public event _DLGaugeEvents_ClickEventHandler Click {
			add { Add(h => h.m_ClickDelegate = value); }
			remove { Remove(value,h => h.m_ClickDelegate); }
		}
		public event _DLGaugeEvents_DblClickEventHandler DblClick {
			add { Add(h => h.m_DblClickDelegate = value); }
			remove { Remove(value,h => h.m_DblClickDelegate); }
		}
		public event _DLGaugeEvents_KeyDownEventHandler KeyDown {
			add { Add(h => h.m_KeyDownDelegate = value); }
			remove { Remove(value,h => h.m_KeyDownDelegate); }
		}
		public event _DLGaugeEvents_KeyPressEventHandler KeyPress {
			add { Add(h => h.m_KeyPressDelegate = value); }
			remove { Remove(value,h => h.m_KeyPressDelegate); }
		}
		public event _DLGaugeEvents_KeyUpEventHandler KeyUp {
			add { Add(h => h.m_KeyUpDelegate = value); }
			remove { Remove(value,h => h.m_KeyUpDelegate); }
		}
		public event _DLGaugeEvents_MouseDownEventHandler MouseDown {
			add { Add(h => h.m_MouseDownDelegate = value); }
			remove { Remove(value,h => h.m_MouseDownDelegate); }
		}
		public event _DLGaugeEvents_MouseMoveEventHandler MouseMove {
			add { Add(h => h.m_MouseMoveDelegate = value); }
			remove { Remove(value,h => h.m_MouseMoveDelegate); }
		}
		public event _DLGaugeEvents_MouseUpEventHandler MouseUp {
			add { Add(h => h.m_MouseUpDelegate = value); }
			remove { Remove(value,h => h.m_MouseUpDelegate); }
		}
	}
	/// <summary>
	/// The handler delegates are hidden from COM and mirror the _DLGaugeEvents signatures, so the
	/// helpers can pass arguments straight through.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DLGaugeEvents_ChangeEventHandler();
	[ComVisible(false)]
	public delegate void _DLGaugeEvents_ClickEventHandler();
	[ComVisible(false)]
	public delegate void _DLGaugeEvents_DblClickEventHandler();
	/// <summary>
	/// KeyCode is by ref so a handler can change the value reported back to the control.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DLGaugeEvents_KeyDownEventHandler(ref short KeyCode,short Shift);
	[ComVisible(false)]
	public delegate void _DLGaugeEvents_KeyPressEventHandler(ref short KeyAscii);
	[ComVisible(false)]
	public delegate void _DLGaugeEvents_KeyUpEventHandler(ref short KeyCode,short Shift);
	/// <summary>
	/// ComAliasName marks x and y as pixel coordinates, matching the sink's mouse methods.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DLGaugeEvents_MouseDownEventHandler(short Button,short Shift,[ComAliasName("stdole.OLE_XPOS_PIXELS")] int x,[ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
	[ComVisible(false)]
	public delegate void _DLGaugeEvents_MouseMoveEventHandler(short Button,short Shift,[ComAliasName("stdole.OLE_XPOS_PIXELS")] int x,[ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
	[ComVisible(false)]
	public delegate void _DLGaugeEvents_MouseUpEventHandler(short Button,short Shift,[ComAliasName("stdole.OLE_XPOS_PIXELS")] int x,[ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
}
