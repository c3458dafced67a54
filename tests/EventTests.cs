/*
 * Uses xUnit to check two things. Handlers added to the stub's events receive what it fires to its
 * sinks, and removing a handler unadvises that handler's sink alone.
 */
namespace LGAUGELib.Tests {
	using LGAUGELib.Stubs;
	using Xunit;

	public class EventTests {
		[Fact]
		public void HandlersReceiveWhatTheControlFires() {
			LGaugeControl control = new LGaugeControl();
			LGauge gauge = control;
			string got = "";
			gauge.Change += () => got += "Change;";
			gauge.MouseMove += (button,shift,x,y) => got += "MouseMove " + button + "," + shift + "," + x + "," + y + ";";
			gauge.KeyPress += (ref short keyAscii) => keyAscii = (short)char.ToUpper((char)keyAscii);
			short key = (short)'a';
			control.Fire(sink => sink.Change());
			control.Fire(sink => sink.MouseMove(1,2,30,40));
			control.Fire(sink => sink.KeyPress(ref key));
			// No Slide handler was added, so no sink handles this and got stays unchanged.
			control.Fire(sink => sink.Slide());
			Assert.Equal("Change;MouseMove 1,2,30,40;",got);
			Assert.Equal((short)'A',key);
			// Each of the three added handlers advised its own sink.
			Assert.Equal(3,control.SinkCount);
		}
		[Fact]
		public void RemovingAHandlerUnadvisesItsSinkAlone() {
			LGaugeControl control = new LGaugeControl();
			LGauge gauge = control;
			int first = 0,second = 0;
			_DLGaugeEvents_ClickEventHandler one = () => first++;
			gauge.Click += one;
			gauge.Click += () => second++;
			gauge.Click -= one;
			// A fresh lambda matches no added handler, and DblClick has none. Neither removal may
			// throw or change the sink count.
			gauge.Click -= () => first++;
			gauge.DblClick -= null;
			control.Fire(sink => sink.Click());
			Assert.Equal(0,first);
			Assert.Equal(1,second);
			Assert.Equal(1,control.SinkCount);
		}
	}
}
