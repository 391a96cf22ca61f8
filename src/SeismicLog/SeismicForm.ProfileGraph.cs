using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Fennoro.Log.Data.Seismic.ShearWave;


namespace SeismicLog {
		public partial class SeismicForm : Form
		{
			private sealed partial class au
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				internal void ahc()
				{
                    agw.shownStrike = strike;
                    agw.shownStack = stack;
                    // Read before the list is refilled, because the selection can be lost when the
                    // items change. It is reset to 0 below whenever a refill leaves nothing
                    // selected.
                    int selectedIndex = agw.channelSelector.SelectedIndex;
                    // The channel list is refilled only when its size differs from the strike's
                    // channel count, so a matching count leaves the current selection alone.
                    if (strike != null && agw.channelSelector.Items.Count != strike.Channels)
                    {
                        agw.channelSelector.Items.Clear();
                        agw.channelSelector.Items.AddRange(strike.ChannelNames.ToArray<string>());
                        if (agw.channelSelector.SelectedIndex < 0)
                        {
                            agw.channelSelector.SelectedIndex = 0;
                            selectedIndex = 0;
                        }
                    }
                    // With no strike and an empty list, the channel names are taken from the first
                    // logged depth so that something can be plotted.
                    if (agw.channelSelector.SelectedIndex < 0 && agw.channelSelector.Items.Count == 0 && agw.recorder.Log.First != null)
                    {
                        agw.channelSelector.Items.AddRange(agw.recorder.Log.First.ChannelNames.ToArray<string>());
                        agw.channelSelector.SelectedIndex = 0;
                        selectedIndex = 0;
                    }
                    ShearWaveLog log = agw.recorder.Log;
                    if (log == null)
                    {
                        agw.profileLines.Clear();
                        agw.profileGraph.GraphLines.Clear();
                        return;
                    }
                    // Keeps exactly two reusable lines per logged depth: surplus lines are dropped
                    // from the end and missing ones are created. The loop below indexes 2*num and
                    // 2*num+1 and relies on this count.
                    while (agw.profileLines.Count > log.Count<ShearWaveDepthTestCollection>() * 2)
                    {
                        LineGraphing.GraphLine item = agw.profileLines.Last<LineGraphing.GraphLine>();
                        agw.profileLines.Remove(item);
                    }
                    while (agw.profileLines.Count < log.Count<ShearWaveDepthTestCollection>() * 2)
                    {
                        agw.profileLines.Add(agw.profileGraph.GraphLines.Add());
                    }
                    // The graph is emptied and then refilled only with lines that get data, so
                    // depths without a left or right trace draw nothing.
                    agw.profileGraph.GraphLines.Clear();
                    bool strikeShown = false;
                    // The strike and stack lines are created once and then reused. Their change
                    // handlers are attached only here, so they are never attached twice.
                    if (agw.stackLine == null)
                    {
                        agw.strikeLine = agw.profileGraph.GraphLines.Add();
                        agw.profileLines.Add(agw.strikeLine);
                        agw.strikeLine.LineColor = agw.GetStrikeColor();
                        agw.strikeLine.LineWidth = agw.GetStrikeWidth();
                        agw.strikeLine.Name = string.Format(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(42046), agw.MetresToDepth(strike?.Depth ?? 0f), agw.GetDepthUnit());
                        agw.stackLine = agw.profileGraph.GraphLines.Add();
                        agw.stackLine.LineColor = agw.GetStrikeColor();
                        agw.stackLine.LineStyle = DashStyle.Dot;
                        agw.stackLine.LineWidth = agw.GetStrikeWidth();
                        agw.stackLine.Name = string.Format(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(42108), agw.MetresToDepth(strike?.Depth ?? 0f), agw.GetDepthUnit());
                        // These handlers keep the strike and stack lines the same width and
                        // colour.
                        agw.stackLine.LineWidthChanged += new EventHandler(OnStackLineWidthChanged);
                        agw.strikeLine.LineWidthChanged += new EventHandler(OnStrikeLineWidthChanged);
                        agw.stackLine.LineColorChanged += new EventHandler(OnStackLineColorChanged);
                        agw.strikeLine.LineColorChanged += new EventHandler(OnStrikeLineColorChanged);
                    }
                    int num = 0;
                    foreach (ShearWaveDepthTestCollection line in log)
                    {
                        float num2 = 0f;
                        float num3 = agw.MetresToDepth(line.Depth);
                        LineGraphing.GraphLine cjlcljeekhapfjhkckkcpcjepifdjhgoijfa = agw.profileLines[2 * num];
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa.Name = string.Format(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(42168), num3, agw.GetDepthUnit());
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa.LineColor = agw.GetLeftColor();
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa.LineStyle = DashStyle.Solid;
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa.LineWidth = agw.GetLeftWidth();
                        // These handlers are attached again on every rebuild to lines that are
                        // reused, so the same handler can end up attached more than once.
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa.LineColorChanged += new EventHandler(agw.OnLeftLineColorChanged);
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa.LineWidthChanged += new EventHandler(agw.OnLeftLineWidthChanged);
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa.Clear();
                        LineGraphing.GraphLine cjlcljeekhapfjhkckkcpcjepifdjhgoijfa2 = agw.profileLines[2 * num + 1];
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa2.Name = string.Format(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(42210), num3, agw.GetDepthUnit());
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa2.LineColor = agw.GetRightColor();
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa2.LineStyle = DashStyle.Solid;
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa2.LineWidth = agw.GetRightWidth();
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa2.LineColorChanged += new EventHandler(agw.OnRightLineColorChanged);
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa2.LineWidthChanged += new EventHandler(agw.OnRightLineWidthChanged);
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa2.Clear();
                        if (line.LeftStrike != null)
                        {
                            float min = line.LeftStrike.GetMin(selectedIndex);
                            float num4 = line.LeftStrike.GetMax(selectedIndex) - min;
                            // A flat trace has zero span; using 1 avoids a division by zero, and
                            // the flat line sits at the bottom of its band.
                            if (num4 == 0f)
                            {
                                num4 = 1f;
                            }
                            foreach (float num5 in line.LeftStrike.GetChannelData(selectedIndex))
                            {
                                // Time comes from the sample index over the sample rate, less the
                                // pretrigger time, so the trigger instant plots at zero and
                                // earlier samples plot at negative times.
                                float num6 = num2 / line.LeftStrike.SampleRate - line.LeftStrike.PretriggerTime;
                                // Each trace is scaled to 80% of a unit band and shifted down by
                                // its row index, so row num fills num-0.9 to num-0.1. With min 2,
                                // max 7 and row 1, a sample of 7 plots at (5*0.8/5) - 1 + 0.1 =
                                // -0.1.
                                cjlcljeekhapfjhkckkcpcjepifdjhgoijfa.Add(num6, (num5 - min) * 0.8f / num4 - (float)num + 0.1f);
                                num2 += 1f;
                            }
                            agw.profileGraph.GraphLines.Add(cjlcljeekhapfjhkckkcpcjepifdjhgoijfa);
                        }
                        // The sample counter is shared by both traces and must restart before the
                        // right trace is drawn.
                        num2 = 0f;
                        if (line.RightStrike != null)
                        {
                            float min2 = line.RightStrike.GetMin(selectedIndex);
                            float num7 = line.RightStrike.GetMax(selectedIndex) - min2;
                            if (num7 == 0f)
                            {
                                num7 = 1f;
                            }
                            foreach (float num8 in line.RightStrike.GetChannelData(selectedIndex))
                            {
                                float num9 = num2 / line.RightStrike.SampleRate - line.RightStrike.PretriggerTime;
                                cjlcljeekhapfjhkckkcpcjepifdjhgoijfa2.Add(num9, (num8 - min2) * 0.8f / num7 - (float)num + 0.1f);
                                num2 += 1f;
                            }
                            agw.profileGraph.GraphLines.Add(cjlcljeekhapfjhkckkcpcjepifdjhgoijfa2);
                        }
                        // The strike is drawn in the band of the logged depth it matches exactly,
                        // with float equality. Otherwise it is drawn after the loop in a new band
                        // at the bottom.
                        if (strike != null && strike.Depth == line.Depth)
                        {
                            float[] channelData = stack?.GetChannelData(selectedIndex);
                            // The range covers strike plus stack, so both curves share one scale.
                            // The strike curve is drawn as the sum of strike and stack samples.
                            float num10 = strike.GetMin(selectedIndex) + (stack?.GetMin(selectedIndex) ?? 0f);
                            float num11 = strike.GetMax(selectedIndex) + (stack?.GetMax(selectedIndex) ?? 0f) - num10;
                            if (num11 == 0f)
                            {
                                num11 = 1f;
                            }
                            num2 = 0f;
                            foreach (float num12 in strike.GetChannelData(selectedIndex))
                            {
                                // The stack is indexed by the strike's sample position, so it
                                // needs at least as many samples as the strike.
                                float num13 = (channelData != null) ? channelData[(int)num2] : 0f;
                                float num14 = num2 / strike.SampleRate - strike.PretriggerTime;
                                agw.strikeLine.Add(num14, (num12 + num13 - num10) * 0.8f / num11 - (float)num + 0.1f);
                                if (stack != null)
                                {
                                    agw.stackLine.Add(num14, (num13 - num10) * 0.8f / num11 - (float)num + 0.1f);
                                }
                                num2 += 1f;
                            }
                            agw.profileGraph.GraphLines.Add(agw.stackLine);
                            agw.profileGraph.GraphLines.Add(agw.strikeLine);
                            strikeShown = true;
                        }
                        num++;
                    }
                    // The strike did not match any logged depth. num now equals the number of
                    // depths, so the strike gets the next band down.
                    if (strike != null && !strikeShown)
                    {
                        float num15 = strike.GetMin(selectedIndex) + (stack?.GetMin(selectedIndex) ?? 0f);
                        float num16 = strike.GetMax(selectedIndex) + (stack?.GetMax(selectedIndex) ?? 0f) - num15;
                        if (num16 == 0f)
                        {
                            num16 = 1f;
                        }
                        float num17 = 0f;
                        float[] channelData2 = stack?.GetChannelData(selectedIndex);
                        foreach (float num18 in strike.GetChannelData(selectedIndex))
                        {
                            float num19 = (channelData2 != null) ? channelData2[(int)num17] : 0f;
                            float num20 = num17 / strike.SampleRate - strike.PretriggerTime;
                            agw.strikeLine.Add(num20, (num18 + num19 - num15) * 0.8f / num16 - (float)num + 0.1f);
                            if (stack != null)
                            {
                                agw.stackLine.Add(num20, (num19 - num15) * 0.8f / num16 - (float)num + 0.1f);
                            }
                            num17 += 1f;
                        }
                        agw.profileGraph.GraphLines.Add(agw.stackLine);
                        agw.profileGraph.GraphLines.Add(agw.strikeLine);
                    }
                    IEnumerable<string> enumerable = log.Select(FormatDepthLabel);
                    // The extra band drawn for the strike gets its own label, so the label count
                    // stays equal to the number of bands.
                    if (strike != null && !strikeShown)
                    {
                        enumerable = enumerable.Concat(new string[]
                        {
    												string.Format(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(42254), agw.MetresToDepth(strike.Depth), agw.GetDepthUnit())
                        });
                    }
                    agw.depthAxis.Labels = enumerable.ToArray<string>();
                    agw.profileGraph.AutoScale();
                    // Bands run from 1 down to 1 - count. With 3 labels the axis spans 1 to -2.
                    agw.depthAxis.Max = 1f;
                    agw.depthAxis.Min = (float)(1 - enumerable.Count<string>());
				}
				
				/// <summary>
				/// Copies the width to the partner line and passes it on. Setting the same width
				/// back is expected not to raise the event again.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				internal void OnStackLineWidthChanged(object o, EventArgs e)
				{
					agw.strikeLine.LineWidth = agw.stackLine.LineWidth;
					agw.SetStrikeWidth(agw.stackLine.LineWidth);
				}
				
				[MethodImpl(MethodImplOptions.NoInlining)]
				internal void OnStrikeLineWidthChanged(object o, EventArgs e)
				{
					agw.stackLine.LineWidth = agw.strikeLine.LineWidth;
					agw.SetStrikeWidth(agw.strikeLine.LineWidth);
				}
				
				/// <summary>
				/// Copies the colour to the partner line the same way the width handlers do.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				internal void OnStackLineColorChanged(object o, EventArgs e)
				{
					agw.strikeLine.LineColor = agw.stackLine.LineColor;
					agw.SetStrikeColor(agw.stackLine.LineColor);
				}
				
				[MethodImpl(MethodImplOptions.NoInlining)]
				internal void OnStrikeLineColorChanged(object o, EventArgs e)
				{
					agw.stackLine.LineColor = agw.strikeLine.LineColor;
					agw.SetStrikeColor(agw.strikeLine.LineColor);
				}
				
				/// <summary>
				/// Label for one logged depth, built from its formatted depth.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				internal string FormatDepthLabel(ShearWaveDepthTestCollection x)
				{
					return string.Format(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(42272), agw.MetresToDepth(x.Depth), agw.GetDepthUnit());
				}
			}
		}
}
