namespace LineGraphing
{
	/// <summary>
	/// A graph in which data points are plotted as a function of position of
	/// the sample along the serial dimension, ie time or depth intervals.
	/// </summary>
	public abstract partial class LineGraphBase : System.Windows.Forms.Control, IHideable, IInvokableSurface
	{
		//-----Events-----

		public event System.EventHandler IsDraggingChanged
		{
			// Handlers are kept in private delegate fields. The On... methods raise them with
			// EventArgs.Empty, so listeners get no details and must read the properties again.
			add { isDraggingChanged += value; }
			remove { isDraggingChanged -= value; }
		}

		public event System.EventHandler LogScaleChanged
		{
			add { logScaleChanged += value; }
			remove { logScaleChanged -= value; }
		}

		public event System.EventHandler ElevationModeChanged
		{
			add { elevationModeChanged += value; }
			remove { elevationModeChanged -= value; }
		}

		public event System.EventHandler OrientationChanged
		{
			add { orientationChanged += value; }
			remove { orientationChanged -= value; }
		}

		public event System.EventHandler MarginChanged
		{
			add { marginChanged += value; }
			remove { marginChanged -= value; }
		}

		public event System.EventHandler RecommendedMarginChanged
		{
			add { recommendedMarginChanged += value; }
			remove { recommendedMarginChanged -= value; }
		}

		public event System.EventHandler UsesAutoMarginsChanged
		{
			add { usesAutoMarginsChanged += value; }
			remove { usesAutoMarginsChanged -= value; }
		}

		public event System.EventHandler GridColorChanged
		{
			add { gridColorChanged += value; }
			remove { gridColorChanged -= value; }
		}

		public event System.EventHandler GridVisibleChanged
		{
			add { gridVisibleChanged += value; }
			remove { gridVisibleChanged -= value; }
		}

		public event System.EventHandler GridXSpacingChanged
		{
			add { gridXSpacingChanged += value; }
			remove { gridXSpacingChanged -= value; }
		}

		public event System.EventHandler GridYSpacingChanged
		{
			add { gridYSpacingChanged += value; }
			remove { gridYSpacingChanged -= value; }
		}

		public event System.EventHandler GraphBackColorChanged
		{
			add { graphBackColorChanged += value; }
			remove { graphBackColorChanged -= value; }
		}

		public event System.EventHandler MouseModeChanged
		{
			add { mouseModeChanged += value; }
			remove { mouseModeChanged -= value; }
		}

		public event System.EventHandler MinSizeChanged
		{
			add { minSizeChanged += value; }
			remove { minSizeChanged -= value; }
		}

		public event System.EventHandler AutoScaled
		{
			add { autoScaled += value; }
			remove { autoScaled -= value; }
		}

		//-----Methods-----
		protected virtual void OnIsDraggingChanged()
		{
			// A null field means no handler is attached. This raiser is protected virtual so
			// derived graphs can override it, unlike the private raisers below.
			if (isDraggingChanged != null)
				isDraggingChanged(this, System.EventArgs.Empty);
		}
		/// <summary>
		/// The padding, in graph coordinates, between the first datapoint and the left or
		/// top border of the graph face (see UsesAutoMargins).  For a vertical LineGraph,
		/// it is in depth units, and for a horizontal LineGraph, it is in data units.
		/// This is handled by LineGraphBase.  At this time, this padding cannot differ for
		/// each axis.
		/// </summary>
		public System.Drawing.SizeF DrawPriOffset
		{
			get
			{
				return drawPriOffset;
			}
			set
			{
				// The setter only stores the offset. It raises no event and does not compare it
				// with the previous value.
				drawPriOffset = value;
			}
		}
		/// <summary>
		/// The padding, in graph coordinates, between the last datapoint and the right or
		/// bottom border of the graph face (see UsesAutoMargins).  For a vertical LineGraph,
		/// it is in depth units, and for a horizontal LineGraph, it is in data units.
		/// This is handled by LineGraphBase.  At this time, this padding cannot differ for
		/// each axis.
		/// </summary>
		public System.Drawing.SizeF DrawAltOffset
		{
			get
			{
				return drawAltOffset;
			}
			set
			{
				// Like DrawPriOffset, this only stores the value and raises no event.
				drawAltOffset = value;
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
				return inlineEditor.IsActive();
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
				return editingObject;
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
				return editingType;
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
				return dataIsValid;
			}
			set
			{
				// The flag is stored as given. Nothing here checks it against the data or raises
				// an event when it changes.
				dataIsValid = value;
			}
		}
		/// <summary>
		/// Whether the graph uses a logarithmic scale.
		/// </summary>
		public bool Logarithmic
		{
			get
			{
				return logarithmic;
			}
			set
			{
				// Assigning the current value returns here, so neither the parent nor the
				// listeners hear about it.
				if (value == logarithmic)
					return;

				logarithmic = value;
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
			if (logScaleChanged != null)
				logScaleChanged(this, System.EventArgs.Empty);
		}
		//-----Properties-----

		/// <summary>
		/// This property pertains to LineGraphBase objects which specify a linear axis.
		/// Elevation mode enables you make graphs of things like elevation and depth.
		/// </summary>
		/// <remarks>
		/// Elevation mode forces the exponent to zero and turns off the automatic exponent.
		/// </remarks>
		public bool ElevationMode
		{
			get
			{
				return elevationMode;
			}
			set
			{
				// An unchanged value raises no ElevationModeChanged and leaves the exponent alone.
				if (value == elevationMode)
					return;

				elevationMode = value;
				// Only switching elevation mode on touches the exponent. Switching it off leaves
				// the exponent at zero and the automatic exponent off, and does not restore the
				// earlier settings.
				if (value)
				{
					primaryXAxis.ExponentIsAuto = false;
					primaryXAxis.Exponent = 0;
				}
				OnElevationModeChanged();
			}
		}
		private void OnElevationModeChanged()
		{
			if (elevationModeChanged != null)
				elevationModeChanged(this, System.EventArgs.Empty);
		}
		/// <summary>
		/// Whether this graph is a cross section graph.
		/// </summary>
		public bool IsCrossSectGraph
		{
			get
			{
				return isCrossSectGraph;
			}
			set
			{
				// This is a plain store with no change event, unlike Logarithmic and
				// ElevationMode.
				isCrossSectGraph = value;
			}
		}
		/// <summary>
		/// Whether this graph is part of a superposed log set.
		/// </summary>
		public bool IsOverlayGraph
		{
			get
			{
				return isOverlayGraph;
			}
			set
			{
				// This is a plain store with no change event, so listeners are not notified when
				// the overlay status changes.
				isOverlayGraph = value;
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
				if (userPermissions == null)
					userPermissions = new SeismicLog.GraphPermissionTypes.GraphPermissions();
				return userPermissions;
			}
			set
			{
				// Null is rejected with a NullReferenceException. Together with the lazy creation
				// in the getter, this means UserPermissions never returns null.
				if (value == null)
					throw new System.NullReferenceException();
				userPermissions = value;
			}
		}
	}
}
