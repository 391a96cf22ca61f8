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
                    agw.IMGKFOLJCECAGJEJLANNLAMIKBKKGAAJHOJJ = strike;
                    agw.EEJFOOOCOMIBBLHNNCANBIDHFEKAJFGDBNHD = stack;
                    // Read before the list is refilled, because the selection can be lost when the
                    // items change. It is reset to 0 below whenever a refill leaves nothing
                    // selected.
                    int selectedIndex = agw.IJGFJMMELLNKJLKFJCDDBONDBIGNIFKGMICJ.SelectedIndex;
                    // The channel list is refilled only when its size differs from the strike's
                    // channel count, so a matching count leaves the current selection alone.
                    if (strike != null && agw.IJGFJMMELLNKJLKFJCDDBONDBIGNIFKGMICJ.Items.Count != strike.Channels)
                    {
                        agw.IJGFJMMELLNKJLKFJCDDBONDBIGNIFKGMICJ.Items.Clear();
                        agw.IJGFJMMELLNKJLKFJCDDBONDBIGNIFKGMICJ.Items.AddRange(strike.ChannelNames.ToArray<string>());
                        if (agw.IJGFJMMELLNKJLKFJCDDBONDBIGNIFKGMICJ.SelectedIndex < 0)
                        {
                            agw.IJGFJMMELLNKJLKFJCDDBONDBIGNIFKGMICJ.SelectedIndex = 0;
                            selectedIndex = 0;
                        }
                    }
                    // With no strike and an empty list, the channel names are taken from the first
                    // logged depth so that something can be plotted.
                    if (agw.IJGFJMMELLNKJLKFJCDDBONDBIGNIFKGMICJ.SelectedIndex < 0 && agw.IJGFJMMELLNKJLKFJCDDBONDBIGNIFKGMICJ.Items.Count == 0 && agw.CLOFEBHMHFOGLJEPOFFNPGJIKEAAFAFKJCFG.Log.First != null)
                    {
                        agw.IJGFJMMELLNKJLKFJCDDBONDBIGNIFKGMICJ.Items.AddRange(agw.CLOFEBHMHFOGLJEPOFFNPGJIKEAAFAFKJCFG.Log.First.ChannelNames.ToArray<string>());
                        agw.IJGFJMMELLNKJLKFJCDDBONDBIGNIFKGMICJ.SelectedIndex = 0;
                        selectedIndex = 0;
                    }
                    ShearWaveLog log = agw.CLOFEBHMHFOGLJEPOFFNPGJIKEAAFAFKJCFG.Log;
                    if (log == null)
                    {
                        agw.GOOOGIBABGPAPAOOCHNPMOIGGDKIIIMHGEMK.Clear();
                        agw.profileGraph.GraphLines.Clear();
                        return;
                    }
                    // Keeps exactly two reusable lines per logged depth: surplus lines are dropped
                    // from the end and missing ones are created. The loop below indexes 2*num and
                    // 2*num+1 and relies on this count.
                    while (agw.GOOOGIBABGPAPAOOCHNPMOIGGDKIIIMHGEMK.Count > log.Count<ShearWaveDepthTestCollection>() * 2)
                    {
                        LineGraphing.GraphLine item = agw.GOOOGIBABGPAPAOOCHNPMOIGGDKIIIMHGEMK.Last<LineGraphing.GraphLine>();
                        agw.GOOOGIBABGPAPAOOCHNPMOIGGDKIIIMHGEMK.Remove(item);
                    }
                    while (agw.GOOOGIBABGPAPAOOCHNPMOIGGDKIIIMHGEMK.Count < log.Count<ShearWaveDepthTestCollection>() * 2)
                    {
                        agw.GOOOGIBABGPAPAOOCHNPMOIGGDKIIIMHGEMK.Add(agw.profileGraph.GraphLines.Add());
                    }
                    // The graph is emptied and then refilled only with lines that get data, so
                    // depths without a left or right trace draw nothing.
                    agw.profileGraph.GraphLines.Clear();
                    bool strikeShown = false;
                    // The strike and stack lines are created once and then reused. Their change
                    // handlers are attached only here, so they are never attached twice.
                    if (agw.FAHKOJFIKBDBAKAFPHIOMBDJLDPLDMJLEAHL == null)
                    {
                        agw.PIHKBODAGMBOPGHGEOLONKFCPKLPIDLNNNEH = agw.profileGraph.GraphLines.Add();
                        agw.GOOOGIBABGPAPAOOCHNPMOIGGDKIIIMHGEMK.Add(agw.PIHKBODAGMBOPGHGEOLONKFCPKLPIDLNNNEH);
                        agw.PIHKBODAGMBOPGHGEOLONKFCPKLPIDLNNNEH.LineColor = agw.LDMMEJHACFLGBJOJFDPFFPPOBILBFIPMPMAP();
                        agw.PIHKBODAGMBOPGHGEOLONKFCPKLPIDLNNNEH.LineWidth = agw.DBCAFFNICMGGEGEIOFOJLBOFICOCICBOLHGE();
                        agw.PIHKBODAGMBOPGHGEOLONKFCPKLPIDLNNNEH.Name = string.Format(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(42046), agw.MBHHJHDEBAHMGHELNNDGOBLKNEFPCHGEDIMB(strike?.Depth ?? 0f), agw.DJEBECLGIOMHBEDAACMBDCHCBCOJAPDNEJBJ());
                        agw.FAHKOJFIKBDBAKAFPHIOMBDJLDPLDMJLEAHL = agw.profileGraph.GraphLines.Add();
                        agw.FAHKOJFIKBDBAKAFPHIOMBDJLDPLDMJLEAHL.LineColor = agw.LDMMEJHACFLGBJOJFDPFFPPOBILBFIPMPMAP();
                        agw.FAHKOJFIKBDBAKAFPHIOMBDJLDPLDMJLEAHL.LineStyle = DashStyle.Dot;
                        agw.FAHKOJFIKBDBAKAFPHIOMBDJLDPLDMJLEAHL.LineWidth = agw.DBCAFFNICMGGEGEIOFOJLBOFICOCICBOLHGE();
                        agw.FAHKOJFIKBDBAKAFPHIOMBDJLDPLDMJLEAHL.Name = string.Format(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(42108), agw.MBHHJHDEBAHMGHELNNDGOBLKNEFPCHGEDIMB(strike?.Depth ?? 0f), agw.DJEBECLGIOMHBEDAACMBDCHCBCOJAPDNEJBJ());
                        // These handlers keep the strike and stack lines the same width and
                        // colour.
                        agw.FAHKOJFIKBDBAKAFPHIOMBDJLDPLDMJLEAHL.LineWidthChanged += new EventHandler(OnStackLineWidthChanged);
                        agw.PIHKBODAGMBOPGHGEOLONKFCPKLPIDLNNNEH.LineWidthChanged += new EventHandler(OnStrikeLineWidthChanged);
                        agw.FAHKOJFIKBDBAKAFPHIOMBDJLDPLDMJLEAHL.LineColorChanged += new EventHandler(OnStackLineColorChanged);
                        agw.PIHKBODAGMBOPGHGEOLONKFCPKLPIDLNNNEH.LineColorChanged += new EventHandler(OnStrikeLineColorChanged);
                    }
                    int num = 0;
                    foreach (ShearWaveDepthTestCollection line in log)
                    {
                        float num2 = 0f;
                        float num3 = agw.MBHHJHDEBAHMGHELNNDGOBLKNEFPCHGEDIMB(line.Depth);
                        LineGraphing.GraphLine cjlcljeekhapfjhkckkcpcjepifdjhgoijfa = agw.GOOOGIBABGPAPAOOCHNPMOIGGDKIIIMHGEMK[2 * num];
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa.Name = string.Format(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(42168), num3, agw.DJEBECLGIOMHBEDAACMBDCHCBCOJAPDNEJBJ());
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa.LineColor = agw.CPNCFBDHIMCHKIJFMFMNBBOPLHAKAABMJCAI();
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa.LineStyle = DashStyle.Solid;
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa.LineWidth = agw.CMEBFCPMFMODBLKLKCJJHJNPPCHIPMGEDNCC();
                        // These handlers are attached again on every rebuild to lines that are
                        // reused, so the same handler can end up attached more than once.
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa.LineColorChanged += new EventHandler(agw.BHMAACMDIENHNNIKDBEBPIGHBOHJOJMLCAOJ);
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa.LineWidthChanged += new EventHandler(agw.PKAEJMEKCHFACBHANOAHKMIIHNNJBEDHDDMF);
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa.Clear();
                        LineGraphing.GraphLine cjlcljeekhapfjhkckkcpcjepifdjhgoijfa2 = agw.GOOOGIBABGPAPAOOCHNPMOIGGDKIIIMHGEMK[2 * num + 1];
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa2.Name = string.Format(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(42210), num3, agw.DJEBECLGIOMHBEDAACMBDCHCBCOJAPDNEJBJ());
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa2.LineColor = agw.EBBINHOMFJLCPJHKLIHNLONFBJMGBACPBFNP();
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa2.LineStyle = DashStyle.Solid;
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa2.LineWidth = agw.AFOPAFKLBPHEDFDGIDNHMOKKDDPLOHPNHNGB();
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa2.LineColorChanged += new EventHandler(agw.IOLKLOMCNJHANKGKEOJBHADIFCOKFPDILKHG);
                        cjlcljeekhapfjhkckkcpcjepifdjhgoijfa2.LineWidthChanged += new EventHandler(agw.DGAFMBLGAJLMLEPNOKAHLCGHKOBNGMCNKJFK);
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
                                agw.PIHKBODAGMBOPGHGEOLONKFCPKLPIDLNNNEH.Add(num14, (num12 + num13 - num10) * 0.8f / num11 - (float)num + 0.1f);
                                if (stack != null)
                                {
                                    agw.FAHKOJFIKBDBAKAFPHIOMBDJLDPLDMJLEAHL.Add(num14, (num13 - num10) * 0.8f / num11 - (float)num + 0.1f);
                                }
                                num2 += 1f;
                            }
                            agw.profileGraph.GraphLines.Add(agw.FAHKOJFIKBDBAKAFPHIOMBDJLDPLDMJLEAHL);
                            agw.profileGraph.GraphLines.Add(agw.PIHKBODAGMBOPGHGEOLONKFCPKLPIDLNNNEH);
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
                            agw.PIHKBODAGMBOPGHGEOLONKFCPKLPIDLNNNEH.Add(num20, (num18 + num19 - num15) * 0.8f / num16 - (float)num + 0.1f);
                            if (stack != null)
                            {
                                agw.FAHKOJFIKBDBAKAFPHIOMBDJLDPLDMJLEAHL.Add(num20, (num19 - num15) * 0.8f / num16 - (float)num + 0.1f);
                            }
                            num17 += 1f;
                        }
                        agw.profileGraph.GraphLines.Add(agw.FAHKOJFIKBDBAKAFPHIOMBDJLDPLDMJLEAHL);
                        agw.profileGraph.GraphLines.Add(agw.PIHKBODAGMBOPGHGEOLONKFCPKLPIDLNNNEH);
                    }
                    IEnumerable<string> enumerable = log.Select(FormatDepthLabel);
                    // The extra band drawn for the strike gets its own label, so the label count
                    // stays equal to the number of bands.
                    if (strike != null && !strikeShown)
                    {
                        enumerable = enumerable.Concat(new string[]
                        {
    												string.Format(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(42254), agw.MBHHJHDEBAHMGHELNNDGOBLKNEFPCHGEDIMB(strike.Depth), agw.DJEBECLGIOMHBEDAACMBDCHCBCOJAPDNEJBJ())
                        });
                    }
                    agw.HCOONAIPLPHJGGIGOGBAPEPHPINOPLJPGNME.Labels = enumerable.ToArray<string>();
                    agw.profileGraph.AutoScale();
                    // Bands run from 1 down to 1 - count. With 3 labels the axis spans 1 to -2.
                    agw.HCOONAIPLPHJGGIGOGBAPEPHPINOPLJPGNME.Max = 1f;
                    agw.HCOONAIPLPHJGGIGOGBAPEPHPINOPLJPGNME.Min = (float)(1 - enumerable.Count<string>());
				}
				
				/// <summary>
				/// Copies the width to the partner line and passes it on. Setting the same width
				/// back is expected not to raise the event again.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				internal void OnStackLineWidthChanged(object o, EventArgs e)
				{
					agw.PIHKBODAGMBOPGHGEOLONKFCPKLPIDLNNNEH.LineWidth = agw.FAHKOJFIKBDBAKAFPHIOMBDJLDPLDMJLEAHL.LineWidth;
					agw.AEHKIDBHHMDMNAJMAIMNEAOOPFDEIEILHBFN(agw.FAHKOJFIKBDBAKAFPHIOMBDJLDPLDMJLEAHL.LineWidth);
				}
				
				[MethodImpl(MethodImplOptions.NoInlining)]
				internal void OnStrikeLineWidthChanged(object o, EventArgs e)
				{
					agw.FAHKOJFIKBDBAKAFPHIOMBDJLDPLDMJLEAHL.LineWidth = agw.PIHKBODAGMBOPGHGEOLONKFCPKLPIDLNNNEH.LineWidth;
					agw.AEHKIDBHHMDMNAJMAIMNEAOOPFDEIEILHBFN(agw.PIHKBODAGMBOPGHGEOLONKFCPKLPIDLNNNEH.LineWidth);
				}
				
				/// <summary>
				/// Copies the colour to the partner line the same way the width handlers do.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				internal void OnStackLineColorChanged(object o, EventArgs e)
				{
					agw.PIHKBODAGMBOPGHGEOLONKFCPKLPIDLNNNEH.LineColor = agw.FAHKOJFIKBDBAKAFPHIOMBDJLDPLDMJLEAHL.LineColor;
					agw.GJNOJDLGGBOPEKJHADCPMNKMJCNCDAOECJDO(agw.FAHKOJFIKBDBAKAFPHIOMBDJLDPLDMJLEAHL.LineColor);
				}
				
				[MethodImpl(MethodImplOptions.NoInlining)]
				internal void OnStrikeLineColorChanged(object o, EventArgs e)
				{
					agw.FAHKOJFIKBDBAKAFPHIOMBDJLDPLDMJLEAHL.LineColor = agw.PIHKBODAGMBOPGHGEOLONKFCPKLPIDLNNNEH.LineColor;
					agw.GJNOJDLGGBOPEKJHADCPMNKMJCNCDAOECJDO(agw.PIHKBODAGMBOPGHGEOLONKFCPKLPIDLNNNEH.LineColor);
				}
				
				/// <summary>
				/// Label for one logged depth, built from its formatted depth.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				internal string FormatDepthLabel(ShearWaveDepthTestCollection x)
				{
					return string.Format(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(42272), agw.MBHHJHDEBAHMGHELNNDGOBLKNEFPCHGEDIMB(x.Depth), agw.DJEBECLGIOMHBEDAACMBDCHCBCOJAPDNEJBJ());
				}
			}
		}
}
