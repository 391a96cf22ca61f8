/*
 * Holds a field log's custom data: custom columns keyed by string, plus elevation, SWL and
 * shear-wave objects, and the SWL, manual SWL and shear-wave data sets. Each is read and written
 * through paired members, with Reset declared alongside.
 */
namespace SeismicLog {
	using System;
	using System.Collections.Generic;
	using Fennoro.Log.Data;
	using Fennoro.Log.Data.CustomDataSets;
	
	public interface ICustomData {
		IDictionary<String, CustomColumnObject> GetCustomColumns();
		void SetCustomColumns(IDictionary<String, CustomColumnObject> value);
		CustomElevationObject Elevation { get; set; }
		CustomSwlObject GetSwl();
		void SetSwl(CustomSwlObject p0);
		CustomShearWaveObject ShearWave { get; set; }
		void Reset();
		SwlDataSet GetSwlDataSet(Boolean p0, Boolean p1);
		void SetSwlDataSet(SwlDataSet p0);
		IList<ManualSwlData> GetManualSwlData(Boolean p0, Boolean p1);
		void SetManualSwlData(IList<ManualSwlData> set);
		ShearWaveDataSet GetShearWaveDataSet(Boolean p0, Boolean p1);
		void SetShearWaveDataSet(ShearWaveDataSet p0);
	}
}
