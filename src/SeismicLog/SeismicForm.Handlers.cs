/*
 * Event handlers of the seismic logging form, linking its controls to acquisitionDevice and
 * recorder. Control events pass gain, interval and strike settings to the device. Device and
 * recorder callbacks may arrive off the UI thread, so they update controls through Invoke or
 * RunOnControlThread. Recorder strike events drive the strike counter, the logging state and the
 * profile graph. The Notification event's delegate list lives in the
 * MKAJLEOLGLADKCNOMMOGLABCDEFKMEMFNEDE field, which AcquisitionFinished and AcquisitionNotified
 * both raise. OpenLog reopens a log, asks the user to confirm its settings, then restores the
 * depth and side to record next.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Fennoro.Components.Graphing;
using Fennoro.Log.Data.Seismic;
using Fennoro.Log.Data.Seismic.ShearWave;
using ZenneNo;

namespace SeismicLog
{
	public partial class SeismicForm : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void button4_Click(object sender, EventArgs e)
		{
			// The strike is registered with the recorder, at the current depth passed through
			// DepthToMetres and the current strikeDirection, before the device starts acquiring.
			recorder.StartStrike(DepthToMetres(GetCurrentDepth()), strikeDirection);
			acquisitionDevice.StartAcquisition();
			SetLoggingState(LoggingState.Armed);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GainSelectionChanged(object sender, EventArgs e)
		{
			strikeMeter.BackColor = Color.Red;
			// The cast assumes every item in comboBox1 is a Gain.
			acquisitionDevice.SetGain((Gain)comboBox1.SelectedItem);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void numeric_ValueChanged(object sender, EventArgs e)
		{
			hammerMeter.BackColor = Color.Red;
			// Casting the decimal truncates toward zero, so 200.7 becomes 200.
			acquisitionDevice.SetInterval((int)numeric.Value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void numeric_KeyPress(object sender, KeyPressEventArgs e)
		{
			int digit;
			// Only a single ASCII digit parses, so digits flag hammerMeter while backspace,
			// letters or '-' do not; the device is still only told through ValueChanged.
			if (int.TryParse(e.KeyChar.ToString(), out digit))
			{
				hammerMeter.BackColor = Color.Red;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void startButton_Click(object sender, EventArgs e)
		{
			StartNewLog();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartButtonVisibleChanged(object sender, EventArgs e)
		{
			// button1 is shown exactly when startButton is hidden.
			button1.Visible = !startButton.Visible;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void button7_Click(object sender, EventArgs e)
		{
			RedrawProfileGraph(shownStrike, shownStack);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void button4_EnabledChanged(object sender, EventArgs e)
		{
			// Enabled takes a named colour from the string lookup with black text; disabled shows
			// LightGreen with WhiteSmoke text.
			button4.BackColor = button4.Enabled ? Color.FromName(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(698)) : Color.LightGreen;
			button4.ForeColor = button4.Enabled ? Color.Black : Color.WhiteSmoke;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void strikeDirectionToggle_CheckedChanged(object sender, EventArgs e)
		{
			Strike = strikeDirectionToggle.Direction;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void strikeDirectionToggle_VisibleChanged(object sender, EventArgs e)
		{
			// The checkbox shows only when the toggle is visible and both sides are taken; with
			// one side taken it stays hidden.
			didStrikeLeftCheckbox.Visible = strikeDirectionToggle.Visible && takeRightStrike && takeLeftStrike;
		}
		public event EventHandler Notification
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Lock-free subscribe: combine onto a snapshot, and CompareExchange publishes only
				// if the field still holds that snapshot; otherwise it retries with the newer
				// value, so concurrent subscribers are not lost.
				EventHandler eventHandler = this.MKAJLEOLGLADKCNOMMOGLABCDEFKMEMFNEDE;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.MKAJLEOLGLADKCNOMMOGLABCDEFKMEMFNEDE, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				// Same retry loop as add, using Delegate.Remove.
				EventHandler eventHandler = this.MKAJLEOLGLADKCNOMMOGLABCDEFKMEMFNEDE;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.MKAJLEOLGLADKCNOMMOGLABCDEFKMEMFNEDE, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AcquisitionFinished(object sender, EventArgs e)
		{
			// Reading the field once into a local keeps a concurrent unsubscribe from nulling it
			// between the check and the call.
			EventHandler eventHandler = this.MKAJLEOLGLADKCNOMMOGLABCDEFKMEMFNEDE;
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
			// Subscribers run on the calling thread first; the button must then be enabled on the
			// UI thread, so off-thread calls marshal EnableStartButton through a blocking Invoke
			// and return.
			if (base.InvokeRequired)
			{
				base.Invoke(new Action(this.EnableStartButton));
				return;
			}
			startButton.Enabled = true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AcquisitionNotified(object sender, EventArgs e)
		{
			EventHandler eventHandler = this.MKAJLEOLGLADKCNOMMOGLABCDEFKMEMFNEDE;
			if (eventHandler != null)
			{
				// The sender passed is null here, while AcquisitionFinished passes the form.
				eventHandler(null, e);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AppendToDesktopFile(object sender, string message)
		{
			// The file sits in a folder under the user's Desktop, both names taken from the string
			// lookup; the folder is created if absent and each message appends one line, opening
			// and closing the file every call.
			string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(716), EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(754));
			if (!Directory.Exists(Path.GetDirectoryName(filePath)))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(filePath));
			}
			using (StreamWriter streamWriter = new StreamWriter(filePath, true))
			{
				streamWriter.WriteLine(message);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StatusMessageReceived(object sender, string message)
		{
			// When a log is open, this particular message cancels any strike in progress and
			// returns to Waiting; every message, matching or not, is still shown and handed to the
			// recorder.
			if (message == EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(772) && this.recorder.Log != null)
			{
				if (!this.recorder.IsIdle())
				{
					this.recorder.CancelStrike();
				}
				SetLoggingState(LoggingState.Waiting);
			}
			if (base.InvokeRequired)
			{
				base.Invoke(new Action(delegate
				{
					this.ShowStatusMessage(message);
				}));
			}
			else
			{
				this.ShowStatusMessage(message);
			}
			// Invoke is synchronous, so the message is already shown when the recorder processes
			// it.
			this.recorder.ProcessLine(message);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GainMessageReceived(object sender, string message)
		{
			this.RunOnControlThread(this.strikeMeter, new Action(delegate
			{
				this.label5.Text = message;
			}));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SampleMessageReceived(object sender, string message)
		{
			this.RunOnControlThread(this.hammerMeter, new Action(delegate
			{
				this.headerLabel.Text = message;
			}));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SampleProgressReceived(object sender, Recording.StrikeDataEventArgs e)
		{
			// Seconds relative to the trigger: sample 1500 at 1000 Hz with 0.5 s pretrigger gives
			// 1.5 - 0.5 = 1.0, and samples before the trigger give negative values. The float
			// casts avoid integer division.
			float seconds = (float)e.GetSampleIndex() / (float)e.Strike.SampleRate - e.Strike.PretriggerTime;
			this.strikeCounter.Invoke(new Action(delegate
			{
				this.strikeCounter.CurrentValue = seconds;
			}));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StrikeAdded(object sender, ShearWaveStrike e)
		{
			this.strikeCounter.Invoke(new Action(delegate
			{
				this.strikeCounter.AddValue();
			}));
			// Outside stacking every added strike moves to ErrorChecking; while stacking the state
			// is left as it is.
			if (!this.recorder.IsStacking())
			{
				SetLoggingState(LoggingState.ErrorChecking);
			}
			this.RedrawProfileGraph(e);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StrikeRemoved(object sender, Recording.StackStrikeEventArgs e)
		{
			this.strikeCounter.Invoke(new Action(delegate
			{
				this.strikeCounter.RemoveValue();
			}));
			// A removal moves to ErrorChecking whether or not the recorder is stacking.
			SetLoggingState(LoggingState.ErrorChecking);
			this.RedrawProfileGraph(e.GetStack(), e.BCFLBNDAJDPLADBHHFNLCHBMJALCPEDBGBMK());
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenLog(string path)
		{
			// The rest of the method relies on recorder.Log being set once the directory is open.
			this.recorder.OpenWorkingDirectory(path);
			using (LogWizard.NewLogWizard wizard = new LogWizard.NewLogWizard(true))
			{
				// Stored offsets and depths are in the unit found under a fixed symbol; the
				// factors convert them into the log's preferred units, with fallback symbols when
				// the log leaves those null. With a factor of 2, OffsetX 1.5 shows as 3.0.
				IUnit storedUnit = DRARENEX.UnitCatalog.UnitsBySymbol[EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(806)];
				IUnit offsetUnit = DRARENEX.UnitCatalog.UnitsBySymbol[this.recorder.Log.PreferredUnits ?? EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(814)];
				IUnit incrementUnit = DRARENEX.UnitCatalog.UnitsBySymbol[this.recorder.Log.IncrementUnit ?? EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(822)];
				double offsetFactor = storedUnit.GetConversionFactor(offsetUnit);
				double depthFactor = storedUnit.GetConversionFactor(incrementUnit);
				wizard.XOffset = (float)(this.recorder.Log.OffsetX * offsetFactor);
				wizard.YOffset = (float)(this.recorder.Log.OffsetY * offsetFactor);
				wizard.OffsetUnit = this.recorder.Log.PreferredUnits;
				// Bit 0 of StrikeConfiguration means left and bit 1 means right: 3 takes both, 1
				// left only, 2 right only.
				wizard.TakeLeftStrike = ((this.recorder.Log.StrikeConfiguration & 1) == 1);
				wizard.TakeRightStrike = ((this.recorder.Log.StrikeConfiguration & 2) == 2);
				wizard.Increment = this.recorder.Log.DefaultIncrement;
				wizard.DepthUnit = this.recorder.Log.IncrementUnit;
				// Cancelling closes the log and returns before any logging controls are revealed.
				if (wizard.ShowDialog() == DialogResult.Cancel)
				{
					this.recorder.CloseLog();
					return;
				}
				this.headerLabel.Text = Path.GetFileName(this.recorder.Log.FileName);
				this.SetDepthUnit(wizard.DepthUnit ?? EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(830));
				this.zOffset = this.recorder.Log.OffsetZ;
				this.increment = wizard.Increment;
				// The starting side is taken from the left/right choice made in the dialog.
				Strike = (wizard.TakeLeftStrike ? StrikeDirection.Left : StrikeDirection.Right);
				// Resume point: if the last strike was right, or right strikes are not taken, that
				// depth is finished and the depth advances by increment. Otherwise only the right
				// side remains at the same depth. With both sides, increment 0.5 and a last left
				// strike at 10, it stays at 10 with Right; a last right strike at 10 gives 10.5.
				ShearWaveStrike lastStrike = this.recorder.Log.Last;
				this.SetCurrentDepth((float)((double)lastStrike.Depth * depthFactor));
				if (lastStrike.Direction == StrikeDirection.Right || !wizard.TakeRightStrike)
				{
					this.SetCurrentDepth(this.GetCurrentDepth() + this.increment);
				}
				else
				{
					Strike = StrikeDirection.Right;
				}
				this.takeLeftStrike = wizard.TakeLeftStrike;
				this.takeRightStrike = wizard.TakeRightStrike;
			}
			this.startButton.Visible = false;
			this.strikeDirectionToggle.Visible = true;
			this.label1.Visible = true;
			this.lblDipTitle.Visible = true;
			this.label5.Visible = true;
			this.min_nud.Visible = true;
			this.lblHammerStrengthTitle.Visible = true;
			this.max_nud.Visible = true;
			this.label6.Visible = true;
			this.button4.Enabled = true;
			this.label1.Visible = true;
			// The handlers are detached while the gain and interval defaults are set. Setting those
			// defaults would otherwise send gain and sample values to the device and flag their
			// labels red.
			this.numeric.ValueChanged -= this.numeric_ValueChanged;
			this.comboBox1.SelectedIndexChanged -= this.GainSelectionChanged;
			this.comboBox1.Visible = true;
			this.comboBox1.SelectedIndex = 0;
			this.label3.Visible = true;
			this.strikeMeter.Visible = true;
			this.label4.Visible = true;
			this.numeric.Visible = true;
			this.numeric.Value = 200;
			this.hammerMeter.Visible = true;
			this.numeric.ValueChanged += this.numeric_ValueChanged;
			this.comboBox1.SelectedIndexChanged += this.GainSelectionChanged;
			// Redrawn only after every control is visible and both handlers are attached again, so
			// later user changes reach the device.
			this.RedrawProfileGraph();
			this.acquisitionDevice.RequestInfo();
			this.headerLabel.Visible = true;
		}
	}
}
