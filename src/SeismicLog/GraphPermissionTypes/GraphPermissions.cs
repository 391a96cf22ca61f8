/*
 * Holds a set of permission settings made of seven public boolean flags and seven private parts:
 * one CursorPermissions, one GridPermissions, one ZoomPermissions and four AxisPermissions. The
 * constructor sets every flag to true and gives each part a new instance. Each part is reached
 * through a getter and replaced through a setter that throws on null, so a part that starts
 * non-null stays non-null. The flags have no accessors and are read and written directly.
 */
using System;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace SeismicLog.GraphPermissionTypes {
	public class GraphPermissions {
		
		
		public bool PEHJIPBDDFHAAKBNFIALJGKECDMCMMPPBEHG;
		
		
		public bool AKFDNEBCDNCMLIDFCLNDNEFKNHADLIMFJKEL;
		
		
		public bool DOGGFLJCEOMILAHLCILNLBENMJEGEEBMDDNN;
		
		
		public bool JOHCEADECIHNCALPEMLFHMNMLPOOEHIIANCO;
		
		
		public bool KBJABDHILOLHNOOMLJADCKNNAKENODMKECKA;
		
		
		public bool PBEOOOMIGNMNFGCHINKEOBFAOBACKFLONIAC;
		
		
		public bool BMAJFPENMNFLOKOMODHOFEPEGDMAEHCCEIAD;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GraphPermissions() {
			// This call comes first, so it runs before any flag or part of the new instance has
			// been set.
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
			PEHJIPBDDFHAAKBNFIALJGKECDMCMMPPBEHG = true;
			AKFDNEBCDNCMLIDFCLNDNEFKNHADLIMFJKEL = true;
			DOGGFLJCEOMILAHLCILNLBENMJEGEEBMDDNN = true;
			JOHCEADECIHNCALPEMLFHMNMLPOOEHIIANCO = true;
			KBJABDHILOLHNOOMLJADCKNNAKENODMKECKA = true;
			PBEOOOMIGNMNFGCHINKEOBFAOBACKFLONIAC = true;
			BMAJFPENMNFLOKOMODHOFEPEGDMAEHCCEIAD = true;
			// Each part gets its own new object, including four separate AxisPermissions, so
			// replacing one axis leaves the other three unchanged.
			_mainPart = new CursorPermissions();
			_grid = new GridPermissions();
			_extraPart = new ZoomPermissions();
			_firstSet = new AxisPermissions();
			_secondSet = new AxisPermissions();
			_thirdSet = new AxisPermissions();
			_fourthSet = new AxisPermissions();
		}
		
		/// <summary>
		/// Read by BCFLBNDAJDPLADBHHFNLCHBMJALCPEDBGBMK and replaced by SetCursor; the getter and
		/// setter have unrelated names but share this one field.
		/// </summary>
		private CursorPermissions _mainPart;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public CursorPermissions BCFLBNDAJDPLADBHHFNLCHBMJALCPEDBGBMK() {
			return _mainPart;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public void SetCursor(CursorPermissions value) {
			// A null argument throws before the assignment, so the stored part is never replaced
			// by null; every setter in this class follows the same rule.
			if (value == null) {
				throw new System.NullReferenceException();
			}
			_mainPart = value;
		}
		
		/// <summary>
		/// Read by GetZoom and replaced by SetZoom.
		/// </summary>
		private ZoomPermissions _extraPart;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public ZoomPermissions GetZoom() {
			return _extraPart;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public void SetZoom(ZoomPermissions value) {
			if (value == null) {
				throw new System.NullReferenceException();
			}
			_extraPart = value;
		}
		
		private GridPermissions _grid;
		
		/// <summary>
		/// Grid is the only part exposed as a property rather than a pair of methods, but its
		/// setter applies the same null check.
		/// </summary>
		public GridPermissions Grid {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
				return _grid;
			}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
				if (value == null) {
					throw new System.NullReferenceException();
				}
				_grid = value;
			}
		}
		
		/// <summary>
		/// The four axis fields pair in order with X, Y, AltX and AltY: _firstSet, _secondSet,
		/// _thirdSet, _fourthSet. They share one type, so calling the wrong setter still compiles
		/// but stores the value in the wrong field.
		/// </summary>
		private AxisPermissions _firstSet;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public AxisPermissions GetXAxis() {
			return _firstSet;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public void SetXAxis(AxisPermissions value) {
			if (value == null) {
				throw new System.NullReferenceException();
			}
			_firstSet = value;
		}
		
		private AxisPermissions _secondSet;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public AxisPermissions GetYAxis() {
			return _secondSet;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public void SetYAxis(AxisPermissions value) {
			if (value == null) {
				throw new System.NullReferenceException();
			}
			_secondSet = value;
		}
		
		private AxisPermissions _thirdSet;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public AxisPermissions GetAltXAxis() {
			return _thirdSet;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public void SetAltXAxis(AxisPermissions value) {
			if (value == null) {
				throw new System.NullReferenceException();
			}
			_thirdSet = value;
		}
		
		private AxisPermissions _fourthSet;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public AxisPermissions GetAltYAxis() {
			return _fourthSet;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public void SetAltYAxis(AxisPermissions value) {
			// As in the other setters, a null argument leaves _fourthSet holding its previous
			// value.
			if (value == null) {
				throw new System.NullReferenceException();
			}
			_fourthSet = value;
		}
	}
}
