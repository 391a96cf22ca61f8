using System;
using System.Linq;
using Fennoro.Log.Data;

namespace SeismicLog.Units
{
	/// <summary>
	/// Internal class, do not use.
	/// </summary>
	public sealed class CombinedUnitManager : IDepthUnitManager, IForceUnitManager, IUnitManager
	{
		/// <summary>
		/// Depth-type defaults, specified units and custom units come from this manager.
		/// </summary>
		private readonly IForceUnitManager forceUnitManager;
		/// <summary>
		/// Standard-unit checks, conversions and unit assignments go to this manager instead.
		/// </summary>
		private readonly IUnitManager unitManager;

		/// <summary>
		/// Internal constructor, do not use.
		/// </summary>
		public CombinedUnitManager(IForceUnitManager forceUnitManager, IUnitManager unitManager)
		{
			// Initialization runs before either manager is stored or subscribed, so the wrapped
			// managers are only used after it has completed.
			Startup.Initializer.Initialize();
			this.forceUnitManager = forceUnitManager;
			// The wrapped managers keep a reference to this instance through these subscriptions
			// for as long as they live, because nothing in this class ever unsubscribes.
			this.forceUnitManager.DefaultUnitTypeChanged += ForceUnitManager_DefaultUnitTypeChanged;
			this.unitManager = unitManager;
			this.unitManager.UnitChanged += UnitManager_UnitChanged;
		}

		private void ForceUnitManager_DefaultUnitTypeChanged(object sender, ValueChangedEventArgs<UnitSystem> e)
		{
			// The event is re-raised with this instance as the sender, so listeners see the
			// combined manager rather than the inner one, while the event arguments pass through
			// unchanged.
			DefaultUnitTypeChanged?.Invoke(this, e);
		}

		/// <summary>
		/// Sets a default unit for the specified data type in the English unit system.
		/// </summary>
		public void SpecifyUnit(UnitType unitType, DepthUnit unit)
		{
			forceUnitManager.SpecifyUnit(unitType, unit);
		}

		/// <summary>
		/// Returns true if a default unit has been specified for the specified depth type.
		/// </summary>
		public bool HasSpecifiedUnit(DepthType depthType)
		{
			return forceUnitManager.HasSpecifiedUnit(depthType);
		}

		/// <summary>
		/// Gets the specified default depth unit for the specified depth type,
		/// or Unspecified if no unit has been specified.
		/// </summary>
		public DepthUnit GetSpecifiedUnit(DepthType depthType)
		{
			return forceUnitManager.GetSpecifiedUnit(depthType);
		}

		/// <summary>
		/// Sets a default unit for the specified data type in the English unit system.
		/// </summary>
		public void SpecifyUnit(ColumnType columnType, DepthUnit unit)
		{
			forceUnitManager.SpecifyUnit(columnType, unit);
		}

		/// <summary>
		/// Returns true if a default unit has been specified for the specified column type.
		/// </summary>
		public bool HasSpecifiedUnit(ColumnType columnType)
		{
			return forceUnitManager.HasSpecifiedUnit(columnType);
		}

		/// <summary>
		/// Gets or sets the default unit system.
		/// </summary>
		/// <remarks>
		/// When set, values that do not have a specified default unit will be return the value in the
		/// default unit system, converting from the En unit system if needed.
		/// </remarks>
		public UnitSystem DefaultUnitType
		{
			get { return forceUnitManager.DefaultUnitType; }
			// Setting this only changes the force unit manager. Listeners hear about it through
			// DefaultUnitTypeChanged only if that manager raises its own event.
			set { forceUnitManager.DefaultUnitType = value; }
		}

		/// <summary>
		/// Occurs when the value of <see cref="DefaultUnitType"/> has changed.
		/// </summary>
		public event EventHandler<ValueChangedEventArgs<UnitSystem>> DefaultUnitTypeChanged;

		/// <summary>
		/// Gets the collection of custom units.
		/// </summary>
		public CustomUnitCollection CustomUnits
		{
			get { return forceUnitManager.CustomUnits; }
		}

		/// <summary>
		/// Gets the default unit for a given data type based on the current default unit system.
		/// </summary>
		public DepthUnit GetUnit(DepthType depthType)
		{
			return forceUnitManager.GetUnit(depthType);
		}

		/// <summary>
		/// Returns whether a unit is standard for a data type based on the supplied unit system.
		/// </summary>
		public bool IsStandardUnit(DepthType depthType, UnitSystem unitSystem)
		{
			return unitManager.IsStandardUnit(depthType, unitSystem);
		}

		/// <summary>
		/// Converts a unitless value from its standard unit according to a supplied unit system
		/// into a standard metric unit.
		/// </summary>
		public float ToStandardUnit(DepthType depthType, UnitSystem unitSystem)
		{
			return unitManager.ToStandardUnit(depthType, unitSystem);
		}

		/// <summary>
		/// Converts a unitless value from a given unit into its standard unit.
		/// </summary>
		public float ToStandardUnit(DepthType depthType, DepthUnit unit)
		{
			return unitManager.ToStandardUnit(depthType, unit);
		}

		/// <summary>
		/// Converts a gradient to depth per minute.
		/// </summary>
		public float ToDepthPerMinute(Gradient gradient)
		{
			return unitManager.ToDepthPerMinute(gradient);
		}

		/// <summary>
		/// Occurs when a unit has been set.
		/// </summary>
		public event EventHandler<UnitSetEventArgs> UnitChanged;

		/// <summary>
		/// Occurs when the specified unit for a given <see cref="UnitType"/> has changed.
		/// </summary>
		public event EventHandler<DataTypeSpecifiedUnitChangedEventArgs<UnitType>> DefaultTypeSpecifiedUnitChanged;

		/// <summary>
		/// Occurs when the value of <see cref="HasSpecifiedUnit(ColumnType)"/> for a given <see cref="ColumnType"/> has changed.
		/// </summary>
		public event EventHandler<DataTypeSpecifiedUnitChangedEventArgs<ColumnType>> DefaultColumnSpecifiedUnitChanged;

		private void OnUnitChanged(UnitSetEventArgs e)
		{
			// A handler removed between the null check and the call could leave the field null,
			// whereas the forwarder for DefaultUnitTypeChanged reads the delegate only once.
			if (UnitChanged != null)
			{
				UnitChanged(this, e);
			}
		}

		/// <summary>
		/// Sets the default unit.
		/// </summary>
		public void SetUnit(UnitAssignment assignment)
		{
			// Both SetUnit and ApplyUnit pass the assignment to the inner manager as it stands,
			// and any difference between them comes from that manager.
			unitManager.SetUnit(assignment);
		}

		/// <summary>
		/// Sets the default unit.
		/// </summary>
		public void ApplyUnit(UnitAssignment assignment)
		{
			unitManager.ApplyUnit(assignment);
		}

		private void UnitManager_UnitChanged(object sender, UnitSetEventArgs e)
		{
			// Only UnitChanged is forwarded from the inner manager.
			// DefaultTypeSpecifiedUnitChanged and DefaultColumnSpecifiedUnitChanged are never
			// raised by this class.
			OnUnitChanged(e);
		}
	}
}
