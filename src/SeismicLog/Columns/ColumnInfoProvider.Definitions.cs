/*
 * Fills the column catalogue in fixed stages inside one constructor. The 57 base definitions are
 * built into an array and turned into dictionary entries, and then the derived definitions are
 * resolved against those entries in list order. After that, four shear-wave entries are added
 * under the cast keys 127 to 130. Every column object receives this provider and
 * valueConverterFactory, so all of them are built from the same converter source and hold a link
 * back to the provider. The finished dictionary goes to SetColumnInfos and is read back through
 * GetColumnInfos, so the registry sees exactly the stored collection and registration always comes
 * last.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Fennoro.Log.Data;

namespace SeismicLog.Columns {
    public partial class ColumnInfoProvider : ColumnInfoProviderBase {
        /// <summary>
        /// Builds the whole column catalogue once. The base columns are keyed by type, each derived
        /// column is built from its parent, the shear-wave group is added, and then every column
        /// that is not a unit conversion is handed to the registry passed in as the second
        /// argument.
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public ColumnInfoProvider (Func<IValueType, IUnitConverter> valueConverterFactory, IValueTypeRegistry registry) {
            // This static call runs before any definition is built, and its result, if any, is not
            // used. Moving column construction above it changes the order in which the two happen.
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG ();
            // The array length must equal the number of base entries filled below (indices 0 to
            // 56). A slot left unset stays null and throws a NullReferenceException in the loop
            // that fills the dictionary.
            ColumnDefinition[] baseInfos = new ColumnDefinition [57];
            // Depth is listed first, and DepthConv further down is derived from it. Any column
            // that a derived entry names as its parent must be present in this array.
            baseInfos [0] = new ColumnDefinition {
                ColumnType = ColumnType.Depth,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (9880),
                Units = new ColumnUnit [] {
                    new ColumnUnit {
                        // Depth offers two units that differ only in their looked-up name and in
                        // Decimals, 2 and then 3. DepthConv is derived from Depth later with
                        // ConvUnits, so Depth is registered and DepthConv is not.
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (9894),
                        Decimals = 2
                    },
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (9902),
                        Decimals = 3
                    }
                }
            };
            // HptDepth copies Depth's unit layout, again 2 and then 3 decimals, but no entry in
            // the derived list names it as a parent. It therefore adds only its own dictionary
            // entry.
            baseInfos [1] = new ColumnDefinition { // HPTDEPTH
                ColumnType = ColumnType.HptDepth,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (9908),
                Units = new ColumnUnit [] {
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (9944),
                        Decimals = 2
                    },
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (9952),
                        Decimals = 3
                    }
                }
            };
            // EC and DupEC use a single unit entry with an extra numeric field instead of a Units
            // array. The same pattern is used for the detector and the RFFD, LFFD and HFFD
            // columns.
            baseInfos [2] = new ColumnDefinition { // EC
                ColumnType = ColumnType.EC,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (9958),
                PrimaryUnit = new ColumnUnit {
                    Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (9966),
                    Decimals = 2,
                    Limit = 300.0
                }
            };
            // DupEC repeats EC field for field, with Decimals 2 and Limit 300.0, and differs only
            // in ColumnType and its name lookup. Each definition builds its own ColumnUnit, so
            // changing one limit leaves the other as it is.
            baseInfos [3] = new ColumnDefinition { // DUPEC
                ColumnType = ColumnType.DupEC,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (9978),
                PrimaryUnit = new ColumnUnit {
                    Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10000),
                    Decimals = 2,
                    Limit = 300.0
                }
            };
            // Rop has three units with 2, 2 and 0 decimals. Its only child is RopConv, so besides
            // Rop itself it adds one dictionary entry, and the ConvUnits filter at the end keeps
            // that entry out of the registry.
            baseInfos [4] = new ColumnDefinition { // ROP
                ColumnType = ColumnType.Rop,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10012),
                Units = new ColumnUnit [] {
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10022),
                        Decimals = 2
                    },
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10038),
                        Decimals = 2
                    },
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10052),
                        Decimals = 0
                    }
                }
            };
            // RopHpt uses a PrimaryUnit with 0 decimals. Unlike EC or the detectors it sets no
            // Limit, so its unit keeps whatever Limit a new ColumnUnit starts with. No derived
            // entry uses RopHpt as a parent.
            baseInfos [5] = new ColumnDefinition { // RopHpt
                ColumnType = ColumnType.RopHpt,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10068),
                PrimaryUnit = new ColumnUnit {
                    Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10078),
                    Decimals = 0
                }
            };
            // Hpt has the most dependants of any base column. HptMin, HptMax, HptAvg and HptConv
            // come from it directly, and HptMinConv, HptMaxConv and HptAvgConv come from those, so
            // seven dictionary entries depend on this one. Removing it makes the very first
            // derived lookup throw, before any derived column is added.
            baseInfos [6] = new ColumnDefinition { // Hpt
                ColumnType = ColumnType.Hpt,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10094),
                Units = new ColumnUnit [] {
                    new ColumnUnit {
                        // Hpt lists its 3-decimal unit before its 2-decimal one, which is the
                        // reverse of Depth, HptDepth and TipPress. Which unit comes first is fixed
                        // only by the order of this array literal.
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10118),
                        Decimals = 3
                    },
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10128),
                        Decimals = 2
                    }
                }
            };
            // Columns built through a local variable get their unit from the method call below
            // rather than from an initializer. They are stored into the array only after that
            // call.
            ColumnDefinition flowInfo = new ColumnDefinition {
                ColumnType = ColumnType.Flow,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10138)
            };
            // Flow gets its single unit from SetUnit with a looked-up name. No Decimals value
            // appears here, so the precision is whatever that call applies.
            flowInfo.SetUnit (EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10158));
            // Flow fills index 7 and is the parent of FlowMin, FlowMax and FlowAvg. The derived
            // loop finds it by the dictionary key ColumnType.Flow, not by this array index.
            baseInfos [7] = flowInfo;
            ColumnDefinition mipFlowInfo = new ColumnDefinition {
                ColumnType = ColumnType.MipFlow,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10174)
            };
            // MipFlow uses the same one-argument SetUnit form as Flow but has no derived entries.
            // LineMip, two slots later, is a separate base column with its own Units array.
            mipFlowInfo.SetUnit (EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10194));
            baseInfos [8] = mipFlowInfo;
            // Line is the parent of LineMin, LineMax, LineAvg and LineConv, and the grandparent of
            // LineMinConv, LineMaxConv and LineAvgConv. This single definition therefore feeds
            // seven derived dictionary entries, the same number as Hpt.
            ColumnDefinition lineInfo = new ColumnDefinition {
                ColumnType = ColumnType.Line,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10210)
            };
            // This two-argument call sets up Line differently from the one-argument unit calls
            // used for the flow columns. Pump and PorePress use the same form.
            lineInfo.SetUnitNames (EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10244), EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10254));
            baseInfos [9] = lineInfo;
            // LineMip has two units with 1 and 0 decimals. Its one derived entry, LineMipConv, is
            // created with ConvUnits, so the registration filter leaves it out.
            baseInfos [10] = new ColumnDefinition { // LineMip
                ColumnType = ColumnType.LineMip,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10264),
                Units = new ColumnUnit [] {
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10292),
                        Decimals = 1
                    },
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10302),
                        Decimals = 0
                    }
                }
            };
            // Temp receives only TempMin and TempMax from the derived list. Unlike Flow and Line,
            // it gets no Alias entry.
            ColumnDefinition tempInfo = new ColumnDefinition {
                ColumnType = ColumnType.Temp,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10312)
            };
            tempInfo.SetUnit (EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10338));
            baseInfos [11] = tempInfo;
            // Det1 to Det4 share one shape: a PrimaryUnit with 0 decimals and Limit 1000000.0.
            // Each of the four gets exactly one Min and one Max derived entry, eight in all, and
            // no Alias or conversion entry.
            baseInfos [12] = new ColumnDefinition { // Det1
                ColumnType = ColumnType.Det1,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10348),
                PrimaryUnit = new ColumnUnit {
                    Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10372),
                    Decimals = 0,
                    Limit = 1000000.0
                }
            };
            baseInfos [13] = new ColumnDefinition { // Det2
                ColumnType = ColumnType.Det2,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10380),
                PrimaryUnit = new ColumnUnit {
                    Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10404),
                    Decimals = 0,
                    Limit = 1000000.0
                }
            };
            baseInfos [14] = new ColumnDefinition { // Det3
                ColumnType = ColumnType.Det3,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10412),
                PrimaryUnit = new ColumnUnit {
                    Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10436),
                    Decimals = 0,
                    Limit = 1000000.0
                }
            };
            // Det4 is the last detector. All four limits are written out separately, so to keep
            // them equal, a change to one has to be repeated in the other three.
            baseInfos [15] = new ColumnDefinition { // Det4
                ColumnType = ColumnType.Det4,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10444),
                PrimaryUnit = new ColumnUnit {
                    Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10468),
                    Decimals = 0,
                    Limit = 1000000.0
                }
            };
            // Time has a single 2-decimal PrimaryUnit with no Limit, and nothing is derived from
            // it. It adds one entry to the dictionary and one to the registry.
            baseInfos [16] = new ColumnDefinition { // Time
                ColumnType = ColumnType.Time,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10476),
                PrimaryUnit = new ColumnUnit {
                    Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10488),
                    Decimals = 2
                }
            };
            ColumnDefinition pumpInfo = new ColumnDefinition {
                ColumnType = ColumnType.Pump,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10498)
            };
            // Pump uses the same two-argument SetUnitNames call as Line and PorePress. None of
            // these three is given a Decimals value here, so their precision is left to that call.
            pumpInfo.SetUnitNames (EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10528), EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10538));
            baseInfos [17] = pumpInfo;
            // RopCpt takes a single looked-up unit through SetUnit. Unlike Rop, it has no
            // conversion variant in the derived list.
            ColumnDefinition ropCptInfo = new ColumnDefinition {
                ColumnType = ColumnType.RopCpt,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10548)
            };
            ropCptInfo.SetUnit (EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10566));
            baseInfos [18] = ropCptInfo;
            // TipPress lists a 2-decimal unit and then a 3-decimal unit, and no derived entry
            // names it as a parent.
            baseInfos [19] = new ColumnDefinition { // TipPress
                ColumnType = ColumnType.TipPress,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10582),
                Units = new ColumnUnit [] {
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10614),
                        Decimals = 2
                    },
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10624),
                        Decimals = 3
                    }
                }
            };
            ColumnDefinition porePressInfo = new ColumnDefinition {
                ColumnType = ColumnType.PorePress,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10634)
            };
            porePressInfo.SetUnitNames (EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10664), EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10674));
            // PorePress fills index 20 and, like Pump, has no derived entries. Of the three
            // SetUnitNames columns, only Line has children.
            baseInfos [20] = porePressInfo;
            // Friction lists a 2-decimal unit and then a 0-decimal unit, and nothing derives from
            // it.
            baseInfos [21] = new ColumnDefinition { // Friction
                ColumnType = ColumnType.Friction,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10684),
                Units = new ColumnUnit [] {
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10716),
                        Decimals = 2
                    },
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10726),
                        Decimals = 0
                    }
                }
            };
            ColumnDefinition tiltInfo = new ColumnDefinition {
                ColumnType = ColumnType.Tilt,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10736)
            };
            // Tilt follows the one-argument SetUnit pattern, fills index 22 and has no derived
            // entries.
            tiltInfo.SetUnit (EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10760));
            baseInfos [22] = tiltInfo;
            // BotFlow is the parent of BotFlowMin, BotFlowMax and BotFlowAvg. Those three look it
            // up by its key in the derived loop, so it has to stay in this array.
            ColumnDefinition botFlowInfo = new ColumnDefinition {
                ColumnType = ColumnType.BotFlow,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10766)
            };
            botFlowInfo.SetUnit (EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10790));
            baseInfos [23] = botFlowInfo;
            // PermFlow feeds four derived entries: Min, Max, Alias and Baseline. PermFlowBaseline
            // sits near the end of the derived list, but it only needs PermFlow, which the base
            // loop has already added.
            baseInfos [24] = new ColumnDefinition { // PermFlow
                ColumnType = ColumnType.PermFlow,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10806),
                PrimaryUnit = new ColumnUnit {
                    Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10826),
                    Decimals = 0
                }
            };
            // BotLine, and PermLine below it, each use two units at 2 decimals. Each gets Min, Max
            // and Alias entries, and neither gets a Baseline.
            baseInfos [25] = new ColumnDefinition { // BotLine
                ColumnType = ColumnType.BotLine,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10842),
                Units = new ColumnUnit [] {
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10878),
                        Decimals = 2
                    },
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10888),
                        Decimals = 2
                    }
                }
            };
            baseInfos [26] = new ColumnDefinition { // PermLine
                ColumnType = ColumnType.PermLine,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10898),
                Units = new ColumnUnit [] {
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10932),
                        Decimals = 2
                    },
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10942),
                        Decimals = 2
                    }
                }
            };
            // DiffPress is the only definition here that assigns AnchoredAtZero; every other entry
            // keeps the value a new ColumnDefinition starts with. Its four units use 4, 4, 3 and 2
            // decimals. It feeds DiffPressMin, DiffPressMax, DiffPressAvg and DiffPressBaseline.
            baseInfos [27] = new ColumnDefinition { // DiffPress
                ColumnType = ColumnType.DiffPress,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10952),
                AnchoredAtZero = false,
                Units = new ColumnUnit [] {
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10960),
                        Decimals = 4
                    },
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10970),
                        Decimals = 4
                    },
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10980),
                        Decimals = 3
                    },
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (10996),
                        Decimals = 2
                    }
                }
            };
            // K has four units, with 1, 4, 2 and 1 decimals, the same count as DiffPress. It has
            // no derived entries and does not set AnchoredAtZero.
            baseInfos [28] = new ColumnDefinition { // K
                ColumnType = ColumnType.K,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11012),
                Units = new ColumnUnit [] {
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11018),
                        Decimals = 1
                    },
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11034),
                        Decimals = 4
                    },
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11050),
                        Decimals = 2
                    },
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11064),
                        Decimals = 1
                    }
                }
            };
            // TopTrans feeds Max, Min, Alias and Baseline entries, and both of its units use 3
            // decimals. In the derived list its Max is listed before its Min. That order does not
            // matter because both look up a base column, which is already present.
            baseInfos [29] = new ColumnDefinition { // TopTrans
                ColumnType = ColumnType.TopTrans,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11078),
                Units = new ColumnUnit [] {
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11102),
                        Decimals = 3
                    },
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11112),
                        Decimals = 3
                    }
                }
            };
            ColumnDefinition topFlowInfo = new ColumnDefinition {
                ColumnType = ColumnType.TopFlow,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11122)
            };
            // TopFlow gets one looked-up unit and three derived entries: Max, Min and Alias.
            // Unlike PermFlow, it has no Baseline.
            topFlowInfo.SetUnit (EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11142));
            baseInfos [30] = topFlowInfo;
            // TopLine has two 2-decimal units and, like BotLine and PermLine, feeds Min, Max and
            // Alias entries.
            baseInfos [31] = new ColumnDefinition { // TopLine
                ColumnType = ColumnType.TopLine,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11158),
                Units = new ColumnUnit [] {
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11192),
                        Decimals = 2
                    },
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11202),
                        Decimals = 2
                    }
                }
            };
            // BotTrans mirrors TopTrans: two 3-decimal units and Max, Min, Alias and Baseline
            // derived entries. Its Baseline entry comes right after TopTrans's in the derived
            // list.
            baseInfos [32] = new ColumnDefinition { // BotTrans
                ColumnType = ColumnType.BotTrans,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11212),
                Units = new ColumnUnit [] {
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11238),
                        Decimals = 3
                    },
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11248),
                        Decimals = 3
                    }
                }
            };
            // ContResist, and IsoResist after it, each take one looked-up unit through SetUnit and
            // have no derived entries.
            ColumnDefinition contResistInfo = new ColumnDefinition {
                ColumnType = ColumnType.ContResist,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11258)
            };
            contResistInfo.SetUnit (EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11282));
            baseInfos [33] = contResistInfo;
            ColumnDefinition isoResistInfo = new ColumnDefinition {
                ColumnType = ColumnType.IsoResist,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11288)
            };
            isoResistInfo.SetUnit (EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11312));
            baseInfos [34] = isoResistInfo;
            // RFFD, LFFD and HFFD repeat the detector shape of 0 decimals and Limit 1000000.0.
            // Each gets a Min and a Max entry; these six are the last entries of the derived list.
            baseInfos [35] = new ColumnDefinition { // RFFD
                ColumnType = ColumnType.RFFD,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11320),
                PrimaryUnit = new ColumnUnit {
                    Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11332),
                    Decimals = 0,
                    Limit = 1000000.0
                }
            };
            baseInfos [36] = new ColumnDefinition { // LFFD
                ColumnType = ColumnType.LFFD,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11340),
                PrimaryUnit = new ColumnUnit {
                    Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11352),
                    Decimals = 0,
                    Limit = 1000000.0
                }
            };
            baseInfos [37] = new ColumnDefinition { // HFFD
                ColumnType = ColumnType.HFFD,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11360),
                PrimaryUnit = new ColumnUnit {
                    Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11372),
                    Decimals = 0,
                    Limit = 1000000.0
                }
            };
            // Force lists a 3-decimal unit and then a 2-decimal unit, and nothing derives from it.
            baseInfos [38] = new ColumnDefinition { // Force
                ColumnType = ColumnType.Force,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11380),
                Units = new ColumnUnit [] {
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11394),
                        Decimals = 3
                    },
                    new ColumnUnit {
                        Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11404),
                        Decimals = 2
                    }
                }
            };
            ColumnDefinition redInfo = new ColumnDefinition {
                ColumnType = ColumnType.Red,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11414)
            };
            // Red passes a literal empty string to SetUnit instead of a looked-up name. IR,
            // MoistSense, TempMoist, RawMoist, Nitrate, CEC and FPS do the same, so eight base
            // columns are given an empty unit name.
            redInfo.SetUnit ("");
            baseInfos [39] = redInfo;
            ColumnDefinition irInfo = new ColumnDefinition {
                ColumnType = ColumnType.IR,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11424)
            };
            irInfo.SetUnit ("");
            baseInfos [40] = irInfo;
            ColumnDefinition moistSenseInfo = new ColumnDefinition {
                ColumnType = ColumnType.MoistSense,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11432)
            };
            moistSenseInfo.SetUnit ("");
            baseInfos [41] = moistSenseInfo;
            // TempMoist is a separate base column from Temp. None of the Min and Max entries built
            // for Temp refer to it.
            ColumnDefinition tempMoistInfo = new ColumnDefinition {
                ColumnType = ColumnType.TempMoist,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11458)
            };
            tempMoistInfo.SetUnit ("");
            baseInfos [42] = tempMoistInfo;
            ColumnDefinition rawMoistInfo = new ColumnDefinition {
                ColumnType = ColumnType.RawMoist,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11482)
            };
            rawMoistInfo.SetUnit ("");
            baseInfos [43] = rawMoistInfo;
            ColumnDefinition speedInfo = new ColumnDefinition {
                ColumnType = ColumnType.Speed,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11504)
            };
            // Speed breaks the run of empty unit names with a looked-up one. SandPer, SiltPer,
            // ClayPer, MoistPer and OM further down also use looked-up names.
            speedInfo.SetUnit (EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11518));
            baseInfos [44] = speedInfo;
            ColumnDefinition nitrateInfo = new ColumnDefinition {
                ColumnType = ColumnType.Nitrate,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11534)
            };
            nitrateInfo.SetUnit ("");
            baseInfos [45] = nitrateInfo;
            // SandPer, SiltPer, ClayPer and MoistPer fill indices 46 to 49 in that order. Each
            // gets its unit through SetUnit, and none of them has derived entries.
            ColumnDefinition sandPerInfo = new ColumnDefinition {
                ColumnType = ColumnType.SandPer,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11552)
            };
            sandPerInfo.SetUnit (EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11564));
            baseInfos [46] = sandPerInfo;
            ColumnDefinition siltPerInfo = new ColumnDefinition {
                ColumnType = ColumnType.SiltPer,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11570)
            };
            siltPerInfo.SetUnit (EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11582));
            baseInfos [47] = siltPerInfo;
            ColumnDefinition clayPerInfo = new ColumnDefinition {
                ColumnType = ColumnType.ClayPer,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11588)
            };
            clayPerInfo.SetUnit (EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11600));
            baseInfos [48] = clayPerInfo;
            ColumnDefinition moistPerInfo = new ColumnDefinition {
                ColumnType = ColumnType.MoistPer,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11606)
            };
            moistPerInfo.SetUnit (EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11626));
            baseInfos [49] = moistPerInfo;
            ColumnDefinition cecInfo = new ColumnDefinition {
                ColumnType = ColumnType.CEC,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11632)
            };
            // CEC sits between MoistPer and OM and gets an empty unit name, while both of its
            // neighbours get looked-up ones.
            cecInfo.SetUnit ("");
            baseInfos [50] = cecInfo;
            ColumnDefinition omInfo = new ColumnDefinition {
                ColumnType = ColumnType.OM,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11642)
            };
            omInfo.SetUnit (EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11650));
            baseInfos [51] = omInfo;
            ColumnDefinition fpsInfo = new ColumnDefinition {
                ColumnType = ColumnType.FPS,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11656)
            };
            // FPS, at index 52, is the last base column given an empty unit name.
            fpsInfo.SetUnit ("");
            baseInfos [52] = fpsInfo;
            // Fluorescence and Fluorescence2 each use a single 1-decimal PrimaryUnit with no Limit
            // and have no derived entries.
            baseInfos [53] = new ColumnDefinition { // Fluorescence
                ColumnType = ColumnType.Fluorescence,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11694),
                PrimaryUnit = new ColumnUnit {
                    Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11722),
                    Decimals = 1
                }
            };
            baseInfos [54] = new ColumnDefinition { // Fluorescence2
                ColumnType = ColumnType.Fluorescence2,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11728),
                PrimaryUnit = new ColumnUnit {
                    Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11758),
                    Decimals = 1
                }
            };
            ColumnDefinition opticalPowerInfo = new ColumnDefinition {
                ColumnType = ColumnType.OpticalPower,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11764)
            };
            // OpticalPower is the last column built through a local variable and SetUnit; it fills
            // index 55.
            opticalPowerInfo.SetUnit (EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11794));
            baseInfos [55] = opticalPowerInfo;
            // Photodiode fills index 56, the last slot of the 57-element array. Its 5-decimal unit
            // is the highest precision set anywhere in this table, above the 4 decimals used by
            // DiffPress, K and the shear-wave units.
            baseInfos [56] = new ColumnDefinition { // Photodiode
                ColumnType = ColumnType.Photodiode,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11802),
                PrimaryUnit = new ColumnUnit {
                    Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11826),
                    Decimals = 5
                }
            };
            // Each entry names a new column type, a display string, the parent column type and how
            // the new column relates to that parent. Order matters because a parent must already
            // be in the dictionary when its child is added. For example, HptMinConv comes after
            // HptMin, and LineAvgConv comes after LineAvg, because those parents are derived
            // columns themselves.
            DerivedColumnDefinition[] derivedInfos = new DerivedColumnDefinition[] {
                new DerivedColumnDefinition (
                    ColumnType.HptMin,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11832),
                    ColumnType.Hpt,
                    ColumnTypeRel.Min
                ),
                new DerivedColumnDefinition (
                    ColumnType.HptMax,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11864),
                    ColumnType.Hpt,
                    ColumnTypeRel.Max
                ),
                new DerivedColumnDefinition (
                    ColumnType.HptAvg,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11896),
                    ColumnType.Hpt,
                    ColumnTypeRel.Alias
                ),
                new DerivedColumnDefinition (
                    ColumnType.FlowMin,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11928),
                    ColumnType.Flow,
                    ColumnTypeRel.Min
                ),
                new DerivedColumnDefinition (
                    ColumnType.FlowMax,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11956),
                    ColumnType.Flow,
                    ColumnTypeRel.Max
                ),
                new DerivedColumnDefinition (
                    ColumnType.FlowAvg,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (11984),
                    ColumnType.Flow,
                    ColumnTypeRel.Alias
                ),
                new DerivedColumnDefinition (
                    ColumnType.LineMin,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12012),
                    ColumnType.Line,
                    ColumnTypeRel.Min
                ),
                new DerivedColumnDefinition (
                    ColumnType.LineMax,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12054),
                    ColumnType.Line,
                    ColumnTypeRel.Max
                ),
                new DerivedColumnDefinition (
                    ColumnType.LineAvg,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12096),
                    ColumnType.Line,
                    ColumnTypeRel.Alias
                ),
                new DerivedColumnDefinition (
                    ColumnType.TempMin,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12138),
                    ColumnType.Temp,
                    ColumnTypeRel.Min
                ),
                new DerivedColumnDefinition (
                    ColumnType.TempMax,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12160),
                    ColumnType.Temp,
                    ColumnTypeRel.Max
                ),
                new DerivedColumnDefinition (
                    ColumnType.Det1Min,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12182),
                    ColumnType.Det1,
                    ColumnTypeRel.Min
                ),
                new DerivedColumnDefinition (
                    ColumnType.Det1Max,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12214),
                    ColumnType.Det1,
                    ColumnTypeRel.Max
                ),
                new DerivedColumnDefinition (
                    ColumnType.Det2Min,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12246),
                    ColumnType.Det2,
                    ColumnTypeRel.Min
                ),
                new DerivedColumnDefinition (
                    ColumnType.Det2Max,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12278),
                    ColumnType.Det2,
                    ColumnTypeRel.Max
                ),
                new DerivedColumnDefinition (
                    ColumnType.Det3Min,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12310),
                    ColumnType.Det3,
                    ColumnTypeRel.Min
                ),
                new DerivedColumnDefinition (
                    ColumnType.Det3Max,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12342),
                    ColumnType.Det3,
                    ColumnTypeRel.Max
                ),
                new DerivedColumnDefinition (
                    ColumnType.Det4Min,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12374),
                    ColumnType.Det4,
                    ColumnTypeRel.Min
                ),
                new DerivedColumnDefinition (
                    ColumnType.Det4Max,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12406),
                    ColumnType.Det4,
                    ColumnTypeRel.Max
                ),
                new DerivedColumnDefinition (
                    ColumnType.BotFlowMin,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12438),
                    ColumnType.BotFlow,
                    ColumnTypeRel.Min
                ),
                new DerivedColumnDefinition (
                    ColumnType.BotFlowMax,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12468),
                    ColumnType.BotFlow,
                    ColumnTypeRel.Max
                ),
                new DerivedColumnDefinition (
                    ColumnType.BotFlowAvg,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12498),
                    ColumnType.BotFlow,
                    ColumnTypeRel.Alias
                ),
                new DerivedColumnDefinition (
                    ColumnType.PermFlowMin,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12528),
                    ColumnType.PermFlow,
                    ColumnTypeRel.Min
                ),
                new DerivedColumnDefinition (
                    ColumnType.PermFlowMax,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12556),
                    ColumnType.PermFlow,
                    ColumnTypeRel.Max
                ),
                new DerivedColumnDefinition (
                    ColumnType.PermFlowAvg,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12584),
                    ColumnType.PermFlow,
                    ColumnTypeRel.Alias
                ),
                new DerivedColumnDefinition (
                    ColumnType.BotLineMin,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12612),
                    ColumnType.BotLine,
                    ColumnTypeRel.Min
                ),
                new DerivedColumnDefinition (
                    ColumnType.BotLineMax,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12656),
                    ColumnType.BotLine,
                    ColumnTypeRel.Max
                ),
                new DerivedColumnDefinition (
                    ColumnType.BotLineAvg,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12700),
                    ColumnType.BotLine,
                    ColumnTypeRel.Alias
                ),
                new DerivedColumnDefinition (
                    ColumnType.PermLineMin,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12744),
                    ColumnType.PermLine,
                    ColumnTypeRel.Min
                ),
                new DerivedColumnDefinition (
                    ColumnType.PermLineMax,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12786),
                    ColumnType.PermLine,
                    ColumnTypeRel.Max
                ),
                new DerivedColumnDefinition (
                    ColumnType.PermLineAvg,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12828),
                    ColumnType.PermLine,
                    ColumnTypeRel.Alias
                ),
                new DerivedColumnDefinition (
                    ColumnType.DiffPressMin,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12870),
                    ColumnType.DiffPress,
                    ColumnTypeRel.Min
                ),
                new DerivedColumnDefinition (
                    ColumnType.DiffPressMax,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12886),
                    ColumnType.DiffPress,
                    ColumnTypeRel.Max
                ),
                new DerivedColumnDefinition (
                    ColumnType.DiffPressAvg,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12902),
                    ColumnType.DiffPress,
                    ColumnTypeRel.Alias
                ),
                new DerivedColumnDefinition (
                    ColumnType.DiffPressBaseline,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12918),
                    ColumnType.DiffPress,
                    ColumnTypeRel.Baseline
                ),
                new DerivedColumnDefinition (
                    ColumnType.DepthConv,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12936),
                    ColumnType.Depth,
                    ColumnTypeRel.ConvUnits
                ),
                new DerivedColumnDefinition (
                    ColumnType.RopConv,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12950),
                    ColumnType.Rop,
                    ColumnTypeRel.ConvUnits
                ),
                new DerivedColumnDefinition (
                    ColumnType.LineMipConv,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12960),
                    ColumnType.LineMip,
                    ColumnTypeRel.ConvUnits
                ),
                new DerivedColumnDefinition (
                    ColumnType.HptMinConv,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (12988),
                    ColumnType.HptMin,
                    ColumnTypeRel.ConvUnits
                ),
                new DerivedColumnDefinition (
                    ColumnType.HptMaxConv,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13020),
                    ColumnType.HptMax,
                    ColumnTypeRel.ConvUnits
                ),
                new DerivedColumnDefinition (
                    ColumnType.LineMinConv,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13052),
                    ColumnType.LineMin,
                    ColumnTypeRel.ConvUnits
                ),
                new DerivedColumnDefinition (
                    ColumnType.LineMaxConv,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13094),
                    ColumnType.LineMax,
                    ColumnTypeRel.ConvUnits
                ),
                new DerivedColumnDefinition (
                    ColumnType.HptConv,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13136),
                    ColumnType.Hpt,
                    ColumnTypeRel.ConvUnits
                ),
                new DerivedColumnDefinition (
                    ColumnType.HptAvgConv,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13160),
                    ColumnType.HptAvg,
                    ColumnTypeRel.ConvUnits
                ),
                new DerivedColumnDefinition (
                    ColumnType.LineConv,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13192),
                    ColumnType.Line,
                    ColumnTypeRel.ConvUnits
                ),
                new DerivedColumnDefinition (
                    ColumnType.LineAvgConv,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13226),
                    ColumnType.LineAvg,
                    ColumnTypeRel.ConvUnits
                ),
                new DerivedColumnDefinition (
                    ColumnType.TopTransMax,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13268),
                    ColumnType.TopTrans,
                    ColumnTypeRel.Max
                ),
                new DerivedColumnDefinition (
                    ColumnType.TopTransMin,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13300),
                    ColumnType.TopTrans,
                    ColumnTypeRel.Min
                ),
                new DerivedColumnDefinition (
                    ColumnType.TopTransAvg,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13332),
                    ColumnType.TopTrans,
                    ColumnTypeRel.Alias
                ),
                new DerivedColumnDefinition (
                    ColumnType.TopFlowMax,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13364),
                    ColumnType.TopFlow,
                    ColumnTypeRel.Max
                ),
                new DerivedColumnDefinition (
                    ColumnType.TopFlowMin,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13392),
                    ColumnType.TopFlow,
                    ColumnTypeRel.Min
                ),
                new DerivedColumnDefinition (
                    ColumnType.TopFlowAvg,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13420),
                    ColumnType.TopFlow,
                    ColumnTypeRel.Alias
                ),
                new DerivedColumnDefinition (
                    ColumnType.BotTransMax,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13448),
                    ColumnType.BotTrans,
                    ColumnTypeRel.Max
                ),
                new DerivedColumnDefinition (
                    ColumnType.BotTransMin,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13482),
                    ColumnType.BotTrans,
                    ColumnTypeRel.Min
                ),
                new DerivedColumnDefinition (
                    ColumnType.BotTransAvg,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13516),
                    ColumnType.BotTrans,
                    ColumnTypeRel.Alias
                ),
                new DerivedColumnDefinition (
                    ColumnType.TopTransBaseline,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13550),
                    ColumnType.TopTrans,
                    ColumnTypeRel.Baseline
                ),
                new DerivedColumnDefinition (
                    ColumnType.BotTransBaseline,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13584),
                    ColumnType.BotTrans,
                    ColumnTypeRel.Baseline
                ),
                new DerivedColumnDefinition (
                    ColumnType.TopLineMin,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13620),
                    ColumnType.TopLine,
                    ColumnTypeRel.Min
                ),
                new DerivedColumnDefinition (
                    ColumnType.TopLineMax,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13662),
                    ColumnType.TopLine,
                    ColumnTypeRel.Max
                ),
                new DerivedColumnDefinition (
                    ColumnType.TopLineAvg,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13704),
                    ColumnType.TopLine,
                    ColumnTypeRel.Alias
                ),
                new DerivedColumnDefinition (
                    ColumnType.PermFlowBaseline,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13746),
                    ColumnType.PermFlow,
                    ColumnTypeRel.Baseline
                ),
                new DerivedColumnDefinition (
                    ColumnType.LFFDMin,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13776),
                    ColumnType.LFFD,
                    ColumnTypeRel.Min
                ),
                new DerivedColumnDefinition (
                    ColumnType.LFFDMax,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13796),
                    ColumnType.LFFD,
                    ColumnTypeRel.Max
                ),
                new DerivedColumnDefinition (
                    ColumnType.HFFDMin,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13816),
                    ColumnType.HFFD,
                    ColumnTypeRel.Min
                ),
                new DerivedColumnDefinition (
                    ColumnType.HFFDMax,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13836),
                    ColumnType.HFFD,
                    ColumnTypeRel.Max
                ),
                new DerivedColumnDefinition (
                    ColumnType.RFFDMin,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13856),
                    ColumnType.RFFD,
                    ColumnTypeRel.Min
                ),
                new DerivedColumnDefinition (
                    ColumnType.RFFDMax,
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13876),
                    ColumnType.RFFD,
                    ColumnTypeRel.Max
                )
            };
            // One dictionary holds both base and derived columns, so a derived column can use
            // another derived column as its parent.
            Dictionary<ColumnType, IColumnInfo> columns = new Dictionary<ColumnType, IColumnInfo> ();
            // Dictionary.Add throws ArgumentException on a duplicate key, so each column type may
            // appear only once across the base array, the derived array and the shear-wave
            // entries.
            foreach (ColumnDefinition baseInfo in baseInfos)
                columns.Add (baseInfo.ColumnType, new ColumnInfo (baseInfo, this, valueConverterFactory));
            // The parent lookup throws KeyNotFoundException if the parent has not been added yet.
            // The cast throws InvalidCastException if the stored parent is not of the base column
            // class. This is why parents built from ShearWaveColumnInfo are handled separately
            // below rather than through this loop.
            foreach (DerivedColumnDefinition derivedInfo in derivedInfos)
                columns.Add (derivedInfo.ColumnType, ((ColumnInfo) columns [derivedInfo.ParentColumnType]).CreateDerived (derivedInfo.ColumnType, derivedInfo.Relation, derivedInfo.Name));
            // The shear-wave column is stored under key 127. The three entries that follow look up
            // their parent by that same key, so this entry must be added before them.
            columns.Add ((ColumnType) 127, new ShearWaveColumnInfo (new ColumnDefinition {
                ColumnType = ColumnType.ShearWave,
                Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13896),
                Units = new ColumnUnit [] {
                    new ColumnUnit { Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13916), Decimals = 4 },
                    new ColumnUnit { Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13932), Decimals = 4 }
                }
            }, this, valueConverterFactory));
            // This entry and the next two depend on key 127 being present and castable to the base
            // column class. If that entry is removed or rekeyed, these lookups throw.
            columns.Add ((ColumnType) 128, new ShearWaveColumnInfo (
                (ColumnType) 128,
                (ColumnInfo) columns [(ColumnType) 127],
                ColumnTypeRel.Min,
                EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13946),
                this,
                valueConverterFactory
            ));
            // The Max variant follows the Min pattern under key 129. The same cast value appears
            // twice, as the dictionary key and as the first constructor argument.
            columns.Add ((ColumnType) 129, new ShearWaveColumnInfo (
                (ColumnType) 129,
                (ColumnInfo) columns [(ColumnType) 127],
                ColumnTypeRel.Max,
                EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (13978),
                this,
                valueConverterFactory
            ));
            // The Alias variant under key 130 is the last dictionary addition. If every Add
            // succeeds, the dictionary holds 128 columns: 57 base entries, 67 derived entries and
            // these 4. Eleven of the derived entries are created with ConvUnits.
            columns.Add ((ColumnType) 130, new ShearWaveColumnInfo (
                (ColumnType) 130,
                (ColumnInfo) columns [(ColumnType) 127],
                ColumnTypeRel.Alias,
                EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG (14010),
                this,
                valueConverterFactory
            ));
            // The dictionary is passed through this helper before it is stored. The loop below
            // reads the stored collection back, so it has to run after this call.
            SetColumnInfos (CollectionUtilities.DictionaryExtensions.AsReadOnly<ColumnType, IColumnInfo> (columns));
            // Unit-converted variants are skipped, so only base columns and their Min, Max, Alias
            // and Baseline variants are handed to the registry. For example, Hpt, HptMin and
            // HptAvg are registered, while HptConv and HptAvgConv are not.
            foreach (IValueType column in GetColumnInfos ().Values.Where (ci => ci.ParentRel != ColumnTypeRel.ConvUnits)) {
                // Each column is registered as an IValueType, in the order the stored collection
                // yields it. If Register throws, the loop and the constructor stop, and the
                // columns not yet reached are never registered.
                registry.Register (column);
            }
        }
    }
}
