using System;
using System.Linq;
using DRARENEX;
using Fennoro.Log.Data;

namespace SeismicLog.Units
{
	/// <summary>
	/// Internal class, do not use.
	/// </summary>
	public sealed class CombinedUnitManager : IDepthUnitManager, IUnitSettings, IUnitService
	{
		/// <summary>
		/// Depth-type defaults, specified units and custom units come from this manager.
		/// </summary>
		private readonly IUnitSettings forceUnitManager;
		/// <summary>
		/// Standard-unit checks, conversions and unit assignments go to this manager instead.
		/// </summary>
		private readonly IUnitService unitManager;

		/// <summary>
		/// Internal constructor, do not use.
		/// </summary>
		public CombinedUnitManager(IUnitSettings forceUnitManager, IUnitService unitManager)
		{
			// Initialization runs before either manager is stored or subscribed, so the wrapped
			// managers are only used after it has completed.
			Startup.Initializer.Initialize();
			this.forceUnitManager = forceUnitManager;
			// The wrapped managers keep a reference to this instance through these subscriptions
			// for as long as they live, because nothing in this class ever unsubscribes.
			this.forceUnitManager.DefaultUnitTypeChanged += ForceUnitManager_DefaultUnitTypeChanged;
			this.forceUnitManager.DefaultTypeSpecifiedUnitChanged += ForceUnitManager_DefaultTypeSpecifiedUnitChanged;
			this.forceUnitManager.DefaultColumnSpecifiedUnitChanged += ForceUnitManager_DefaultColumnSpecifiedUnitChanged;
			this.unitManager = unitManager;
			this.unitManager.UnitChanged += UnitManager_UnitChanged;
		}

		private void ForceUnitManager_DefaultUnitTypeChanged(object sender, UnitSystemChange e)
		{
			// The event is re-raised with this instance as the sender, so listeners see the
			// combined manager rather than the inner one, while the event arguments pass through
			// unchanged.
			DefaultUnitTypeChanged?.Invoke(this, e);
		}

		/// <summary>
		/// Sets a default unit for the specified data type in the English unit system.
		/// </summary>
		public void SpecifyUnit(UnitType unitType, IUnit unit)
		{
			forceUnitManager.SpecifyUnit(unitType, unit);
		}

		/// <summary>
		/// Returns true if a default unit has been specified for the specified depth type.
		/// </summary>
		public bool HasSpecifiedUnit(IMeasurable depthType)
		{
			return forceUnitManager.HasSpecifiedUnit(depthType);
		}

		/// <summary>
		/// Gets the specified default depth unit for the specified depth type,
		/// or Unspecified if no unit has been specified.
		/// </summary>
		public IUnit GetSpecifiedUnit(IMeasurable depthType)
		{
			return forceUnitManager.GetSpecifiedUnit(depthType);
		}

		/// <summary>
		/// Sets a default unit for the specified data type in the English unit system.
		/// </summary>
		public void SpecifyUnit(ColumnType columnType, IUnit unit)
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
		public event EventHandler<UnitSystemChange> DefaultUnitTypeChanged;

		/// <summary>
		/// Gets the collection of custom units.
		/// </summary>
		public ICustomUnitCollection CustomUnits
		{
			get { return forceUnitManager.CustomUnits; }
		}

		/// <summary>
		/// Gets the default unit for a given data type based on the current default unit system.
		/// </summary>
		public IUnit GetUnit(IMeasurable depthType)
		{
			return forceUnitManager.GetUnit(depthType);
		}

		/// <summary>
		/// Returns whether a unit is standard for a data type based on the supplied unit system.
		/// </summary>
		public bool HasConversion(IMeasurable depthType, UnitSystem unitSystem)
		{
			return unitManager.HasConversion(depthType, unitSystem);
		}

		/// <summary>
		/// Converts a unitless value from its standard unit according to a supplied unit system
		/// into a standard metric unit.
		/// </summary>
		public float GetConversionFactor(IMeasurable depthType, UnitSystem unitSystem)
		{
			return unitManager.GetConversionFactor(depthType, unitSystem);
		}

		/// <summary>
		/// Converts a unitless value from a given unit into its standard unit.
		/// </summary>
		public float GetConversionFactor(IMeasurable depthType, IUnit unit)
		{
			return unitManager.GetConversionFactor(depthType, unit);
		}

		/// <summary>
		/// Converts a gradient to depth per minute.
		/// </summary>
		public float GetDisplayFactor(IValueType gradient)
		{
			return unitManager.GetDisplayFactor(gradient);
		}

		/// <summary>
		/// Occurs when a unit has been set.
		/// </summary>
		public event EventHandler<FennoroSettingsEventArgs> UnitChanged;

		/// <summary>
		/// Occurs when the specified unit for a given <see cref="UnitType"/> has changed.
		/// </summary>
		public event EventHandler<UnitTypeChange> DefaultTypeSpecifiedUnitChanged;

		/// <summary>
		/// Occurs when the value of <see cref="HasSpecifiedUnit(ColumnType)"/> for a given <see cref="ColumnType"/> has changed.
		/// </summary>
		public event EventHandler<ColumnUnitChange> DefaultColumnSpecifiedUnitChanged;

		private void OnUnitChanged(FennoroSettingsEventArgs e)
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
		public void RegisterConverter(IUnitConverter assignment)
		{
			// Both SetUnit and ApplyUnit pass the assignment to the inner manager as it stands,
			// and any difference between them comes from that manager.
			unitManager.RegisterConverter(assignment);
		}

		/// <summary>
		/// Sets the default unit.
		/// </summary>
		public void UnregisterConverter(IUnitConverter assignment)
		{
			unitManager.UnregisterConverter(assignment);
		}

		private void UnitManager_UnitChanged(object sender, FennoroSettingsEventArgs e)
		{
			OnUnitChanged(e);
		}

		private void ForceUnitManager_DefaultTypeSpecifiedUnitChanged(object sender, UnitTypeChange e)
		{
			DefaultTypeSpecifiedUnitChanged?.Invoke(this, e);
		}

		private void ForceUnitManager_DefaultColumnSpecifiedUnitChanged(object sender, ColumnUnitChange e)
		{
			DefaultColumnSpecifiedUnitChanged?.Invoke(this, e);
		}
	}
}
