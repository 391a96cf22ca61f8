namespace AJPEJKFCJBCOMFAIBGOFAAOABBFBLMGFENIG
{
	/// <summary>
	/// A graph in which data points are plotted as a function of position of
	/// the sample along the serial dimension, ie time or depth intervals.
	/// </summary>
	public abstract partial class LOCBNIOKNPBIPBPHIEKOLHALLBMDFBCGFIKM : System.Windows.Forms.Control, JGMLCPNENHCCOHFNOBPNCGIGFLEDFJMMMDGF, CGNOHOLEFJNELJPNKCKCJAPFCMIDLPHOCMCK
	{
		//-----Events-----

		public event System.EventHandler IsDraggingChanged
		{
			// Handlers are kept in private delegate fields. The On... methods raise them with
			// EventArgs.Empty, so listeners get no details and must read the properties again.
			add { GDFDCIHILAAFPHGDCLEPNDHFMKCFJLFGHIDO += value; }
			remove { GDFDCIHILAAFPHGDCLEPNDHFMKCFJLFGHIDO -= value; }
		}

		public event System.EventHandler LogScaleChanged
		{
			add { COOEFDFGMNNFPJLJHDKLHHACAJILCOIIKLIE += value; }
			remove { COOEFDFGMNNFPJLJHDKLHHACAJILCOIIKLIE -= value; }
		}

		public event System.EventHandler ElevationModeChanged
		{
			add { HAPKHBLJHHNFDBKKMAFNDEODIKAKKNKIPAFI += value; }
			remove { HAPKHBLJHHNFDBKKMAFNDEODIKAKKNKIPAFI -= value; }
		}

		public event System.EventHandler OrientationChanged
		{
			add { PMJLNONHGKLMDMFJLDBIMKHNACIMKEOAAHEA += value; }
			remove { PMJLNONHGKLMDMFJLDBIMKHNACIMKEOAAHEA -= value; }
		}

		public event System.EventHandler MarginChanged
		{
			add { FLDKKOMNEHMGNHLIAHFPBPDJFJGCDJMMIFLH += value; }
			remove { FLDKKOMNEHMGNHLIAHFPBPDJFJGCDJMMIFLH -= value; }
		}

		public event System.EventHandler RecommendedMarginChanged
		{
			add { KHJFKFFCCDEJIAIKOMKPDGJBBMOLILIMPPGO += value; }
			remove { KHJFKFFCCDEJIAIKOMKPDGJBBMOLILIMPPGO -= value; }
		}

		public event System.EventHandler UsesAutoMarginsChanged
		{
			add { FLFHFKJOHEMEICCMNNDIMLFEHNGFBHJKMKPN += value; }
			remove { FLFHFKJOHEMEICCMNNDIMLFEHNGFBHJKMKPN -= value; }
		}

		public event System.EventHandler GridColorChanged
		{
			add { DIOGOMPMMLPNCEOIAIJLGEMDAIDJCKLHMHKN += value; }
			remove { DIOGOMPMMLPNCEOIAIJLGEMDAIDJCKLHMHKN -= value; }
		}

		public event System.EventHandler GridVisibleChanged
		{
			add { HCIGAODMHCFFMJJDKENAGLMOJABPHILIBJOI += value; }
			remove { HCIGAODMHCFFMJJDKENAGLMOJABPHILIBJOI -= value; }
		}

		public event System.EventHandler GridXSpacingChanged
		{
			add { LIPCBNJPINIOCECBLPIBKCGKHDOLCNMJKJIB += value; }
			remove { LIPCBNJPINIOCECBLPIBKCGKHDOLCNMJKJIB -= value; }
		}

		public event System.EventHandler GridYSpacingChanged
		{
			add { OPFCGBJPKJOPPHMHPAPMPJNFBDILGBBILGII += value; }
			remove { OPFCGBJPKJOPPHMHPAPMPJNFBDILGBBILGII -= value; }
		}

		public event System.EventHandler GraphBackColorChanged
		{
			add { CKLAAGBMMNGAAFHCJMGIIAGNIPHOCALIOMCA += value; }
			remove { CKLAAGBMMNGAAFHCJMGIIAGNIPHOCALIOMCA -= value; }
		}

		public event System.EventHandler MouseModeChanged
		{
			add { DGKHHNLNGHNAKGOGNODCDBMKKIKGCKIMHDLL += value; }
			remove { DGKHHNLNGHNAKGOGNODCDBMKKIKGCKIMHDLL -= value; }
		}

		public event System.EventHandler MinSizeChanged
		{
			add { OAMHAHNIBBBINBPHMPJPJIFOGJADBBCPFJGD += value; }
			remove { OAMHAHNIBBBINBPHMPJPJIFOGJADBBCPFJGD -= value; }
		}

		public event System.EventHandler AutoScaled
		{
			add { HGBFGJGOEODPKOCNIOOEOAMPLPBJJMLIAIGP += value; }
			remove { HGBFGJGOEODPKOCNIOOEOAMPLPBJJMLIAIGP -= value; }
		}

		//-----Methods-----
		protected virtual void OnIsDraggingChanged()
		{
			// A null field means no handler is attached. This raiser is protected virtual so
			// derived graphs can override it, unlike the private raisers below.
			if (GDFDCIHILAAFPHGDCLEPNDHFMKCFJLFGHIDO != null)
				GDFDCIHILAAFPHGDCLEPNDHFMKCFJLFGHIDO(this, System.EventArgs.Empty);
		}
		/// <summary>
		/// The padding, in graph coordinates, between the first datapoint and the left or
		/// top border of the graph face (see UsesAutoMargins).  For a vertical LineGraph,
		/// it is in depth units, and for a horizontal LineGraph, it is in data units.
		/// This is handled by LOCBNIOKNPBIPBPHIEKOLHALLBMDFBCGFIKM.  At this time, this padding cannot differ for
		/// each axis.
		/// </summary>
		public System.Drawing.SizeF DrawPriOffset
		{
			get
			{
				return EAPMAIHMNODFBBPBCAHHMJKDHALAEICNJJFK;
			}
			set
			{
				// The setter only stores the offset. It raises no event and does not compare it
				// with the previous value.
				EAPMAIHMNODFBBPBCAHHMJKDHALAEICNJJFK = value;
			}
		}
		/// <summary>
		/// The padding, in graph coordinates, between the last datapoint and the right or
		/// bottom border of the graph face (see UsesAutoMargins).  For a vertical LineGraph,
		/// it is in depth units, and for a horizontal LineGraph, it is in data units.
		/// This is handled by LOCBNIOKNPBIPBPHIEKOLHALLBMDFBCGFIKM.  At this time, this padding cannot differ for
		/// each axis.
		/// </summary>
		public System.Drawing.SizeF DrawAltOffset
		{
			get
			{
				return CCANIOLCNKMFOJAFCFKNFBKGBNJMBKBEDLAB;
			}
			set
			{
				// Like DrawPriOffset, this only stores the value and raises no event.
				CCANIOLCNKMFOJAFCFKNFBKGBNJMBKBEDLAB = value;
			}
		}
		/// <summary>
		/// Whether an editor is currently active in this graph
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual bool EditorIsActive
		{
			get
			{
				return BJFKLNIDJMDDJEPEMBFICLKGDPBIKJIDBBKL.IsActive();
			}
		}

		/// <summary>
		/// The data object that the user just double-clicked to edit
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual object EditingObject
		{
			get
			{
				return EPFBCJIGNCPOIDJFDAKBJKMAHMIAOOGKIGFM;
			}
		}
		/// <summary>
		/// The object type the user just double-clicked to edit
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual Fennoro.Components.Graphing.GraphContextType EditingType
		{
			get
			{
				return KDMBDCALIDNMKPJJFBEIDCPHCOIPLNPFCLJA;
			}
		}
		//-----Properties-----

		/// <summary>
		/// Whether the certain inhereted members, such as Minimum and Maximum,
		/// actually contain valid data.
		/// </summary>
		internal virtual bool DataIsValid
		{
			get
			{
				return IODDAHMHPCLLBBGGJKBHEOLHJGCPGAPBDIOH;
			}
			set
			{
				// The flag is stored as given. Nothing here checks it against the data or raises
				// an event when it changes.
				IODDAHMHPCLLBBGGJKBHEOLHJGCPGAPBDIOH = value;
			}
		}
		/// <summary>
		/// Whether the graph uses a logarithmic scale.
		/// </summary>
		public bool Logarithmic
		{
			get
			{
				return FEGJBPIPMJCLLECPLHDEOHKBJEMPKLFMFODO;
			}
			set
			{
				// Assigning the current value returns here, so neither the parent nor the
				// listeners hear about it.
				if (value == FEGJBPIPMJCLLECPLHDEOHKBJEMPKLFMFODO)
					return;

				FEGJBPIPMJCLLECPLHDEOHKBJEMPKLFMFODO = value;
				// The parent StackedLineGraph is told about the scale change before this graph
				// raises its own LogScaleChanged event. Any other parent gets no notice beyond
				// that event.
				if ((Parent != null) && (Parent is Fennoro.Components.Graphing.StackedLineGraph))
					(Parent as Fennoro.Components.Graphing.StackedLineGraph).NotifyOfLogScaleChanged();
				OnLogScaleChanged();
			}
		}
		private void OnLogScaleChanged()
		{
			if (COOEFDFGMNNFPJLJHDKLHHACAJILCOIIKLIE != null)
				COOEFDFGMNNFPJLJHDKLHHACAJILCOIIKLIE(this, System.EventArgs.Empty);
		}
		//-----Properties-----

		/// <summary>
		/// This property pertains to LOCBNIOKNPBIPBPHIEKOLHALLBMDFBCGFIKM objects which specify a linear axis.
		/// Elevation mode enables you make graphs of things like elevation and depth.
		/// </summary>
		/// <remarks>
		/// Elevation mode forces the exponent to zero and turns off the automatic exponent.
		/// </remarks>
		public bool ElevationMode
		{
			get
			{
				return IFBHFMGDJPACHHHEANICNGIKPPEJFAGNHNNH;
			}
			set
			{
				// An unchanged value raises no ElevationModeChanged and leaves the exponent alone.
				if (value == IFBHFMGDJPACHHHEANICNGIKPPEJFAGNHNNH)
					return;

				IFBHFMGDJPACHHHEANICNGIKPPEJFAGNHNNH = value;
				// Only switching elevation mode on touches the exponent. Switching it off leaves
				// the exponent at zero and the automatic exponent off, and does not restore the
				// earlier settings.
				if (value)
				{
					EALLOBAHFPCFBBCIDCHHMAOHNLGICKPNLCOG.ExponentIsAuto = false;
					EALLOBAHFPCFBBCIDCHHMAOHNLGICKPNLCOG.Exponent = 0;
				}
				OnElevationModeChanged();
			}
		}
		private void OnElevationModeChanged()
		{
			if (HAPKHBLJHHNFDBKKMAFNDEODIKAKKNKIPAFI != null)
				HAPKHBLJHHNFDBKKMAFNDEODIKAKKNKIPAFI(this, System.EventArgs.Empty);
		}
		/// <summary>
		/// Whether this graph is a cross section graph.
		/// </summary>
		public bool IsCrossSectGraph
		{
			get
			{
				return GGNADAGEEJHOFFCPJEAFMMKDGNMKGJOHEDEI;
			}
			set
			{
				// This is a plain store with no change event, unlike Logarithmic and
				// ElevationMode.
				GGNADAGEEJHOFFCPJEAFMMKDGNMKGJOHEDEI = value;
			}
		}
		/// <summary>
		/// Whether this graph is part of a superposed log set.
		/// </summary>
		public bool IsOverlayGraph
		{
			get
			{
				return NADIAPHPCLHKJELOPODCHJBIKAEDLLNDFEFL;
			}
			set
			{
				// This is a plain store with no change event, so listeners are not notified when
				// the overlay status changes.
				NADIAPHPCLHKJELOPODCHJBIKAEDLLNDFEFL = value;
			}
		}
		/// <summary>
		/// Specifies what this graph is allowed to show and do to the user
		/// </summary>
		public virtual SeismicLog.GraphPermissionTypes.GraphPermissions UserPermissions
		{
			get
			{
				// A default permissions object is created on first read, so a graph that never had
				// permissions assigned still has one.
				if (JDDMICENCCMACPPDDMHGKLEEKOPLAAKKNABH == null)
					JDDMICENCCMACPPDDMHGKLEEKOPLAAKKNABH = new SeismicLog.GraphPermissionTypes.GraphPermissions();
				return JDDMICENCCMACPPDDMHGKLEEKOPLAAKKNABH;
			}
			set
			{
				// Null is rejected with a NullReferenceException. Together with the lazy creation
				// in the getter, this means UserPermissions never returns null.
				if (value == null)
					throw new System.NullReferenceException();
				JDDMICENCCMACPPDDMHGKLEEKOPLAAKKNABH = value;
			}
		}
	}
}
