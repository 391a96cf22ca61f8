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
                    if (agw.channelSelector.SelectedIndex < 0 && agw.channelSelector.Items.Count == 0 && agw.recorder.Log?.First != null)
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
                    // from the end and missing ones are created. The loop below indexes 2*rowIndex
                    // and 2*rowIndex+1 and relies on this count.
                    while (agw.profileLines.Count > log.Count<ShearWaveDepthTestCollection>() * 2)
                    {
                        LineGraphing.GraphLine surplusLine = agw.profileLines.Last<LineGraphing.GraphLine>();
                        agw.profileLines.Remove(surplusLine);
                    }
                    while (agw.profileLines.Count < log.Count<ShearWaveDepthTestCollection>() * 2)
                    {
                        agw.profileLines.Add(agw.profileGraph.GraphLines.Add());
                    }
                    // The graph is emptied and then refilled only with lines that get data, so
                    // depths without a left or right trace draw nothing.
                    agw.profileGraph.GraphLines.Clear();
                    bool strikeShown = false;
                    // The strike and stack lines are created once and then reused, kept apart from
                    // the depth lines and emptied on each rebuild. Their change handlers are
                    // attached only here, so they are never attached twice.
                    if (agw.stackLine == null)
                    {
                        agw.strikeLine = agw.profileGraph.GraphLines.Add();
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
                    agw.strikeLine.Clear();
                    agw.stackLine.Clear();
                    int rowIndex = 0;
                    foreach (ShearWaveDepthTestCollection line in log)
                    {
                        float sampleIndex = 0f;
                        float shownDepth = agw.MetresToDepth(line.Depth);
                        LineGraphing.GraphLine leftLine = agw.profileLines[2 * rowIndex];
                        leftLine.Name = string.Format(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(42168), shownDepth, agw.GetDepthUnit());
                        leftLine.LineColor = agw.GetLeftColor();
                        leftLine.LineStyle = DashStyle.Solid;
                        leftLine.LineWidth = agw.GetLeftWidth();
                        // These handlers are attached again on every rebuild to lines that are
                        // reused, so the same handler can end up attached more than once.
                        leftLine.LineColorChanged += new EventHandler(agw.OnLeftLineColorChanged);
                        leftLine.LineWidthChanged += new EventHandler(agw.OnLeftLineWidthChanged);
                        leftLine.Clear();
                        LineGraphing.GraphLine rightLine = agw.profileLines[2 * rowIndex + 1];
                        rightLine.Name = string.Format(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(42210), shownDepth, agw.GetDepthUnit());
                        rightLine.LineColor = agw.GetRightColor();
                        rightLine.LineStyle = DashStyle.Solid;
                        rightLine.LineWidth = agw.GetRightWidth();
                        rightLine.LineColorChanged += new EventHandler(agw.OnRightLineColorChanged);
                        rightLine.LineWidthChanged += new EventHandler(agw.OnRightLineWidthChanged);
                        rightLine.Clear();
                        if (line.LeftStrike != null)
                        {
                            float min = line.LeftStrike.GetMin(selectedIndex);
                            float leftSpan = line.LeftStrike.GetMax(selectedIndex) - min;
                            // A flat trace has zero span; using 1 avoids a division by zero, and
                            // the flat line sits at the bottom of its band.
                            if (leftSpan == 0f)
                            {
                                leftSpan = 1f;
                            }
                            foreach (float leftSample in line.LeftStrike.GetChannelData(selectedIndex))
                            {
                                // Time comes from the sample index over the sample rate, less the
                                // pretrigger time, so the trigger instant plots at zero and
                                // earlier samples plot at negative times.
                                // Each trace is scaled to 80% of a unit band and shifted down by
                                // its row index, so row rowIndex fills 0.1-rowIndex to
                                // 0.9-rowIndex. With min 2, max 7 and row 1, a sample of 7 plots
                                // at (5*0.8/5) - 1 + 0.1 = -0.1.
                                leftLine.Add(sampleIndex / line.LeftStrike.SampleRate - line.LeftStrike.PretriggerTime, (leftSample - min) * 0.8f / leftSpan - (float)rowIndex + 0.1f);
                                sampleIndex += 1f;
                            }
                            agw.profileGraph.GraphLines.Add(leftLine);
                        }
                        // The sample counter is shared by both traces and must restart before the
                        // right trace is drawn.
                        sampleIndex = 0f;
                        if (line.RightStrike != null)
                        {
                            float rightMin = line.RightStrike.GetMin(selectedIndex);
                            float rightSpan = line.RightStrike.GetMax(selectedIndex) - rightMin;
                            if (rightSpan == 0f)
                            {
                                rightSpan = 1f;
                            }
                            foreach (float rightSample in line.RightStrike.GetChannelData(selectedIndex))
                            {
                                rightLine.Add(sampleIndex / line.RightStrike.SampleRate - line.RightStrike.PretriggerTime, (rightSample - rightMin) * 0.8f / rightSpan - (float)rowIndex + 0.1f);
                                sampleIndex += 1f;
                            }
                            agw.profileGraph.GraphLines.Add(rightLine);
                        }
                        // The strike is drawn in the band of the logged depth it matches exactly,
                        // with float equality. Otherwise it is drawn after the loop in a new band
                        // at the bottom.
                        if (strike != null && strike.Depth == line.Depth)
                        {
                            float[] stackData = stack?.GetChannelData(selectedIndex);
                            // The range covers strike plus stack, so both curves share one scale.
                            // The strike curve is drawn as the sum of strike and stack samples.
                            float strikeMin = strike.GetMin(selectedIndex) + (stack?.GetMin(selectedIndex) ?? 0f);
                            float strikeSpan = strike.GetMax(selectedIndex) + (stack?.GetMax(selectedIndex) ?? 0f) - strikeMin;
                            if (strikeSpan == 0f)
                            {
                                strikeSpan = 1f;
                            }
                            sampleIndex = 0f;
                            foreach (float strikeSample in strike.GetChannelData(selectedIndex))
                            {
                                // The stack is indexed by the strike's sample position, so it
                                // needs at least as many samples as the strike.
                                float stackSample = (stackData != null) ? stackData[(int)sampleIndex] : 0f;
                                float time = sampleIndex / strike.SampleRate - strike.PretriggerTime;
                                agw.strikeLine.Add(time, (strikeSample + stackSample - strikeMin) * 0.8f / strikeSpan - (float)rowIndex + 0.1f);
                                if (stack != null)
                                {
                                    agw.stackLine.Add(time, (stackSample - strikeMin) * 0.8f / strikeSpan - (float)rowIndex + 0.1f);
                                }
                                sampleIndex += 1f;
                            }
                            agw.profileGraph.GraphLines.Add(agw.stackLine);
                            agw.profileGraph.GraphLines.Add(agw.strikeLine);
                            strikeShown = true;
                        }
                        rowIndex++;
                    }
                    // The strike did not match any logged depth. rowIndex now equals the number of
                    // depths, so the strike gets the next band down.
                    if (strike != null && !strikeShown)
                    {
                        float strikeMin = strike.GetMin(selectedIndex) + (stack?.GetMin(selectedIndex) ?? 0f);
                        float strikeSpan = strike.GetMax(selectedIndex) + (stack?.GetMax(selectedIndex) ?? 0f) - strikeMin;
                        if (strikeSpan == 0f)
                        {
                            strikeSpan = 1f;
                        }
                        float sampleIndex = 0f;
                        float[] stackData = stack?.GetChannelData(selectedIndex);
                        foreach (float strikeSample in strike.GetChannelData(selectedIndex))
                        {
                            float stackSample = (stackData != null) ? stackData[(int)sampleIndex] : 0f;
                            float time = sampleIndex / strike.SampleRate - strike.PretriggerTime;
                            agw.strikeLine.Add(time, (strikeSample + stackSample - strikeMin) * 0.8f / strikeSpan - (float)rowIndex + 0.1f);
                            if (stack != null)
                            {
                                agw.stackLine.Add(time, (stackSample - strikeMin) * 0.8f / strikeSpan - (float)rowIndex + 0.1f);
                            }
                            sampleIndex += 1f;
                        }
                        agw.profileGraph.GraphLines.Add(agw.stackLine);
                        agw.profileGraph.GraphLines.Add(agw.strikeLine);
                    }
                    IEnumerable<string> depthLabels = log.Select(FormatDepthLabel);
                    // The extra band drawn for the strike gets its own label, so the label count
                    // stays equal to the number of bands.
                    if (strike != null && !strikeShown)
                    {
                        depthLabels = depthLabels.Concat(new string[]
                        {
    												string.Format(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(42254), agw.MetresToDepth(strike.Depth), agw.GetDepthUnit())
                        });
                    }
                    agw.depthAxis.Labels = depthLabels.ToArray<string>();
                    agw.profileGraph.AutoScale();
                    // Bands run from 1 down to 1 - count. With 3 labels the axis spans 1 to -2.
                    agw.depthAxis.Max = 1f;
                    agw.depthAxis.Min = (float)(1 - depthLabels.Count<string>());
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
