/*
 * Extends a log with site metadata: coordinates as doubles, a date, job number, company, operator,
 * project, client, comments and location. It also exposes a custom-data object, with a Boolean
 * GetHasCustomData query declared beside its getter and setter.
 */
namespace SeismicLog {
    using System;
    using Fennoro.Log.Data;
    
    public interface IFieldLog : ILog {
        Double GetLatitude();
        
        Double GetLongitude();
        
        DateTime Date {
            get;
        }
        
        String GetJobNumber();
        
        String Company {
            get;
        }
        
        String Operator {
            get;
        }
        
        String GetProject();
        
        String Client {
            get;
        }
        
        String GetComments();
        
        String Location {
            get;
        }
        
        Boolean GetHasCustomData();
        
        ICustomData GetCustomData();
        
        void SetCustomData(ICustomData p0);
    }
}
