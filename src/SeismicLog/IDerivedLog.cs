/*
 * Declares two log specializations: a derived log that can return its source log, and a cone log,
 * also a field log, that carries cone and sleeve area factors set together in one call.
 */
namespace SeismicLog {
    using System;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using Fennoro.Log.Data;
    
    public interface IDerivedLog : ILog {
        ILog GetSourceLog();
    }
    
    public interface IConeLog : IFieldLog, ILog {
        Single GetConeAreaFactor();
        
        Single GetSleeveAreaFactor();
        
        void SetConeAreaFactors(Single p0, Single p1);
        
        event EventHandler ConeAreaFactorsChanged;
        
        event EventHandler ConeAreaFactorsInitialize;
    }
}
