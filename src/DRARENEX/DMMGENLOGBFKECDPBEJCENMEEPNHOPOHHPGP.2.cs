using Fennoro;
using Fennoro.Log.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using static DRARENEX.DMMGENLOGBFKECDPBEJCENMEEPNHOPOHHPGP;

namespace DRARENEX
{
	public partial class DMMGENLOGBFKECDPBEJCENMEEPNHOPOHHPGP :
		DEHBCOCNJINCGNAKKGHKKOAENOECCIFPBGJB
	{
		private partial class BGLLPNEHKGIOLHGBDFHOEKAHAJOINMDCOFHG :
			NJGKAPEIGJPMCKLNNBFPNHJEFCOBGFHPJPEF, KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD, FHEENEDKHDLMGNDJNDHJFNEICFDOCGFHMIPJ, FIFMECHFLOKBKGDHBGNBKGDIKEBELPOFNOIF, IEquatable<FHEENEDKHDLMGNDJNDHJFNEICFDOCGFHMIPJ>, IComparable<KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD>
		{
			public FHEENEDKHDLMGNDJNDHJFNEICFDOCGFHMIPJ ParentInfo { [MethodImpl(MethodImplOptions.NoInlining)] get { return KFFPGJPLNLGKMAFEMHEAFPHABKNBPNLICGFN; } [MethodImpl(MethodImplOptions.NoInlining)] private set { KFFPGJPLNLGKMAFEMHEAFPHABKNBPNLICGFN = value; } }
			public ColumnTypeRel ParentRel { [MethodImpl(MethodImplOptions.NoInlining)] get { return KPMFKLDEHIFDGANDAGNJCINEBMEJEFBKGPKI; } [MethodImpl(MethodImplOptions.NoInlining)] private set { KPMFKLDEHIFDGANDAGNJCINEBMEJEFBKGPKI = value; } }

			public override IDictionary<EFMNBNGDODGOEADJJLEABIEKOHJJIBJBHGKC, FOKHOPEMHHHMCFCALLKOAFEGBDCPNIDMGNJG> UnitParams { [MethodImpl(MethodImplOptions.NoInlining)] get { return JNNONBGDKIINDNDJBCKKAEEKFINLAJEPLPIM; } }
			public ColumnType RootColumn { [MethodImpl(MethodImplOptions.NoInlining)] get { return KMACODPHMBGKEEPLGGAHEFLCPNBLEEPOBOEP; } [MethodImpl(MethodImplOptions.NoInlining)] private set { KMACODPHMBGKEEPLGGAHEFLCPNBLEEPOBOEP = value; } }
			public FHEENEDKHDLMGNDJNDHJFNEICFDOCGFHMIPJ RootColumnInfo { [MethodImpl(MethodImplOptions.NoInlining)] get { return PCGMGKJLPNLKNOKFMPAKMFIDAHPDEPEBJKEJ; } [MethodImpl(MethodImplOptions.NoInlining)] private set { PCGMGKJLPNLKNOKFMPAKMFIDAHPDEPEBJKEJ = value; } }

			public override string UnitHandlerKey { [MethodImpl(MethodImplOptions.NoInlining)] get { return AFAKOGEPBGLICLANEOKLKJOFFMIGECEEMKFD; } }
			public override IList<ColumnType> RequiredColumns { [MethodImpl(MethodImplOptions.NoInlining)] get { return FCFIBNCEBAIHOHHMMNEJFMMCCNABEFFNBNJB; } }
			public override UnitType UnitType { [MethodImpl(MethodImplOptions.NoInlining)] get { return EnglishUnit.UnitType; } }
			public override string ValueTypeKey { [MethodImpl(MethodImplOptions.NoInlining)] get { return OJNLAHHBEOFGEODCHMCKNACBLBCKKLMBJCLF.CFAFNLCJJKOIBMDJMBEGBKLIBHBFPECKLHFA(ColumnType); } }

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override float GetNativeValue(FFIMPGLJCPKHMEBEGCLKALDAOIKGILEDKCDL row)
			{
				// A row whose log type has no entry for this column yields NaN instead of
				// throwing, and the cached index is left untouched.
				if (!row.LogType.AFLACMAOMMKPOBEMGBCDNNGDMGPKAMFCHBEA().ContainsKey(ColumnType))
				{
					return float.NaN;
				}
				// The column index is cached per log type and looked up again only when a row
				// comes from a different log type instance, so rows of one log type skip the
				// dictionary lookup. The comparison is by reference, so an equal but distinct log
				// type still refreshes the cache.
				if ((object)row.LogType != (object)KOOAOJCKMDCLOHMKHPBCFMDGKCJAAANAOCGE)
				{
					KOOAOJCKMDCLOHMKHPBCFMDGKCJAAANAOCGE = row.LogType;
					NGDHLDAOJHFOIKMELPJAONIKHKODCDJBJJLJ = KOOAOJCKMDCLOHMKHPBCFMDGKCJAAANAOCGE.AFLACMAOMMKPOBEMGBCDNNGDMGPKAMFCHBEA()[ColumnType];
				}
				return row[NGDHLDAOJHFOIKMELPJAONIKHKODCDJBJJLJ];
			}

			/// <summary>
			/// Any of the four relative lists triggers InitializeRelatives on first access, so
			/// reading one fills them all.
			/// </summary>
			public IList<ColumnType> Children { [MethodImpl(MethodImplOptions.NoInlining)] get { if (EPOPHNDJLBBNOFDIFEAOPHJDIMHFEFHEPELE == null) {InitializeRelatives();} return EPOPHNDJLBBNOFDIFEAOPHJDIMHFEFHEPELE; } }
			public IList<FHEENEDKHDLMGNDJNDHJFNEICFDOCGFHMIPJ> ChildrenInfo { [MethodImpl(MethodImplOptions.NoInlining)] get { if (EPOPHNDJLBBNOFDIFEAOPHJDIMHFEFHEPELE == null) {InitializeRelatives();} return PHLDNLJIGIFPPGKPFKMFNOKKJGOGHBCAFDEP; } }
			public IList<ColumnType> Descendants { [MethodImpl(MethodImplOptions.NoInlining)] get { if (EPOPHNDJLBBNOFDIFEAOPHJDIMHFEFHEPELE == null) {InitializeRelatives();} return KBOELNNJABEAILEGDAGFOFDPPMEADPPFIEGI; } }
			public IList<FHEENEDKHDLMGNDJNDHJFNEICFDOCGFHMIPJ> DescendantsInfo { [MethodImpl(MethodImplOptions.NoInlining)] get { if (EPOPHNDJLBBNOFDIFEAOPHJDIMHFEFHEPELE == null) {InitializeRelatives();} return AFCIBLFHGLFPJHNMKODBFOCHIKOLAGKJGAOM; } }

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void InitializeRelatives()
			{
				Func<FHEENEDKHDLMGNDJNDHJFNEICFDOCGFHMIPJ, bool> thisIsAncestor = null;
				// The lambda refers to itself, so it is declared as null first and assigned
				// afterwards. It walks up ParentInfo until a column with no parent; a cycle in
				// parent links would recurse without end.
				thisIsAncestor = (ci =>
					ci.ParentInfo != null && (this == ci.ParentInfo || thisIsAncestor.Invoke(ci.ParentInfo)));
				// Children and their column types are built together, and the children column-type
				// list doubles as the "initialized" flag checked by the four getters. All four
				// lists are read-only snapshots of the column set at first access; columns
				// registered later do not appear.
				PHLDNLJIGIFPPGKPFKMFNOKKJGOGHBCAFDEP = MOJPGOGCAPPDGIPFGGAOHNFOFABDKGIILMMM.CFPMDLDHBNOHNGCKNFGKFDBDNJLJEEHHODIG().Values.Where(ci =>
					this == ci.ParentInfo).ToList().AsReadOnly();
				EPOPHNDJLBBNOFDIFEAOPHJDIMHFEFHEPELE = PHLDNLJIGIFPPGKPFKMFNOKKJGOGHBCAFDEP.Select(ci =>
					ci.ColumnType).ToList().AsReadOnly();
				AFCIBLFHGLFPJHNMKODBFOCHIKOLAGKJGAOM = MOJPGOGCAPPDGIPFGGAOHNFOFABDKGIILMMM.CFPMDLDHBNOHNGCKNFGKFDBDNJLJEEHHODIG().Values.Where(ci =>
					thisIsAncestor.Invoke(ci)).ToList().AsReadOnly();
				KBOELNNJABEAILEGDAGFOFDPPMEADPPFIEGI = AFCIBLFHGLFPJHNMKODBFOCHIKOLAGKJGAOM.Select(ci =>
					ci.ColumnType).ToList().AsReadOnly();
			}

			/// <summary>
			/// Equality compares ColumnType only; a null argument throws instead of returning
			/// false.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool Equals(FHEENEDKHDLMGNDJNDHJFNEICFDOCGFHMIPJ other) => this.ColumnType == other.ColumnType;
		}

		private partial class ShearWaveColumnInfo :
			BGLLPNEHKGIOLHGBDFHOEKAHAJOINMDCOFHG, KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD, FHEENEDKHDLMGNDJNDHJFNEICFDOCGFHMIPJ, LHBNBBNHHBDFENMIDHEOLCJBFNDADGBOEFNP, IEquatable<FHEENEDKHDLMGNDJNDHJFNEICFDOCGFHMIPJ>, IComparable<KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD>, FIFMECHFLOKBKGDHBGNBKGDIKEBELPOFNOIF
		{
			/// <summary>
			/// A child column reads and writes the log through its ShearWaveColumnInfo parent, so
			/// the whole chain shares one log. Setting it on a child stores it on the parent and on
			/// the child's own field as well.
			/// </summary>
			private HMEKNBIDJPJLIJFFCMOCPFLMKCMLJJBAHNCM _log { [MethodImpl(MethodImplOptions.NoInlining)] get { if (ParentInfo is ShearWaveColumnInfo parent) {return parent._log;} return this._logBackingVariable; } [MethodImpl(MethodImplOptions.NoInlining)] set { if (ParentInfo is ShearWaveColumnInfo parent) {parent._log = value;} this._logBackingVariable = value; } }
			private int _index;
			private DMMGENLOGBFKECDPBEJCENMEEPNHOPOHHPGP _outer;
			private Func<KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD, HEMFEJDLHOEKNOKPKEKGBHGCCFBPEIOLGDKJ> _converterFactory;
			private HMEKNBIDJPJLIJFFCMOCPFLMKCMLJJBAHNCM _logBackingVariable;
			protected IDictionary<int, LHBNBBNHHBDFENMIDHEOLCJBFNDADGBOEFNP> _childColumns;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ShearWaveColumnInfo(JLKKNFDAKKPHDIIMBFPIGBPAPPJFGDLKMLMI init, DMMGENLOGBFKECDPBEJCENMEEPNHOPOHHPGP ci, Func<KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD, HEMFEJDLHOEKNOKPKEKGBHGCCFBPEIOLGDKJ> converterFactory) : base(init, ci, converterFactory)
			{
				// -1 is the index for a column built by these constructors; per-offset children
				// receive their index from a constructor that takes one.
				this._index = -1;
				this._outer = ci;
				this._converterFactory = converterFactory;
				this._childColumns = new Dictionary<int, LHBNBBNHHBDFENMIDHEOLCJBFNDADGBOEFNP>();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ShearWaveColumnInfo(ColumnType colType, BGLLPNEHKGIOLHGBDFHOEKAHAJOINMDCOFHG parent, ColumnTypeRel rel, string title, DMMGENLOGBFKECDPBEJCENMEEPNHOPOHHPGP ci, Func<KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD, HEMFEJDLHOEKNOKPKEKGBHGCCFBPEIOLGDKJ> converterFactory) : base(colType, parent, rel, title, ci, converterFactory)
			{
				this._index = -1;
				this._outer = ci;
				this._converterFactory = converterFactory;
				this._childColumns = new Dictionary<int, LHBNBBNHHBDFENMIDHEOLCJBFNDADGBOEFNP>();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IEnumerable<float[]> GetShearWaveVelocities(HMEKNBIDJPJLIJFFCMOCPFLMKCMLJJBAHNCM log)
			{
				// The log passed in replaces the shared log for the whole parent chain, even when
				// it is null. A null log gives an empty sequence.
				_log = log;
				if (_log != null)
				{
					return _log.GetShearWaveVelocities(ParentRel, this._index);
				}
				return new List<float[]>();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override float GetNativeValue(FFIMPGLJCPKHMEBEGCLKALDAOIKGILEDKCDL row)
			{
				// Rows from any other kind of log yield NaN, and the shared log is left unchanged.
				if (!(row.Log is HMEKNBIDJPJLIJFFCMOCPFLMKCMLJJBAHNCM log))
				{
					return float.NaN;
				}

				_log = log;
				return log.NDCJGNMDKDPADFPKGFGFHIOFFJGLCOAPHCIG(ParentRel, row, _index);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IEnumerable<KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD> GetVelocityValueTypes(HMEKNBIDJPJLIJFFCMOCPFLMKCMLJJBAHNCM log)
			{
				// Unlike GetShearWaveVelocities, a null log here throws when the count is read.
				_log = log;
				var valueTypes = new List<KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD>();
				// One value type is produced per index up to the count the log reports, for
				// example three entries for indices 0, 1 and 2 when the count is 3.
				for (var i = 0; i < _log.ECFLIDAPIBCKLLMILHKOEFJDEMKPJGHKKFEJ(); i++)
				{
					if (_childColumns.ContainsKey(i))
					{
						valueTypes.Add((KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD) _childColumns[i]);
					}
					else
					{
						// Newly built children are not added to _childColumns, so each call
						// creates fresh instances for indices not already stored.
						valueTypes.Add(new ShearWaveColumnInfo(this, i, _log.GGOFOJDAHKNGCKKPGOECJFNLNFGIFJHMKLNO(i), this._outer, this._converterFactory));
					}
				}
				return valueTypes;
			}
		}
	}
}
