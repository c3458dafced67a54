/*
 * Drives the stub control through its LGauge interface. It subscribes handlers, makes the four
 * method calls and fires events into the advised sinks. It then removes the Slide handler, fires
 * again and prints which methods the stub recorded.
 */
namespace LGAUGELib.Example {
	using System;
	using LGAUGELib.Stubs;

	public static class Program {
		public static void Main() {
			// Any exception from constructing the control is printed, and the run goes on with the
			// stub.
			try { new LGauge(); } catch(Exception e) { Console.WriteLine("new LGauge(): " + e.Message); }
			LGaugeControl control = new LGaugeControl();
			LGauge gauge = control;
			_DLGaugeEvents_SlideEventHandler slide = () => Console.WriteLine("Slide");
			gauge.Change += () => Console.WriteLine("Change");
			gauge.Slide += slide;
			gauge.MouseDown += (button,shift,x,y) => Console.WriteLine("MouseDown button " + button + " shift " + shift + " at " + x + "," + y);
			gauge.KeyPress += (ref short keyAscii) => keyAscii = (short)char.ToUpper((char)keyAscii);
			gauge.Redraw();
			gauge.RedrawStatic();
			gauge.ShowPropertyPage();
			gauge.AboutBox();
			short key = (short)'g';
			control.Fire(sink => sink.MouseDown(1,0,12,34));
			control.Fire(sink => sink.Slide());
			control.Fire(sink => sink.Change());
			// The KeyPress handler uppercases the captured ref value, so key comes back as 'G'.
			control.Fire(sink => sink.KeyPress(ref key));
			Console.WriteLine("KeyPress: the control got back '" + (char)key + "'");
			gauge.Slide -= slide;
			Console.WriteLine("Slide handler removed");
			// With its handler removed, Slide reaches no sink and prints nothing.
			control.Fire(sink => sink.Slide());
			control.Fire(sink => sink.Change());
			Console.WriteLine("Calls: " + string.Join(", ",control.Calls));
		}
	}
}
