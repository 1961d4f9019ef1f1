/*
 * Holds one user's preference values as public fields, which callers can fill one at a time by
 * field name through SetProperty instead of assigning each field directly.
 */
using System;

namespace Privotia.TrackIT
{
    public class PREFS
    {
        public string TRACKBY;
        public string NEWPROJECT;
        public bool SHORTNAME;
        public string ASSIGN;
        public string PATH;
        public string GLOBAL;
        public string APPROVE;
        public string IMPEXP;
        public string TELNUM;
        public string ITEEMP;
        public string ITEEMPS;
        public string ITETEA;
        public string ITETEAS;
        public string ITETAS;
        public string ITETASS;
        public string ITEPRO;
        public string ITEPROS;

        public string ITECLI;
        public string ITECLIS;
        public string ITEREC;
        public string ITERECS;
        public string ITEEXP;
        public string ITEEXPS;
        public string ITEREG;
        public string ITEREGS;
        public string ITERAT;
        public string ITERATS;
        public string ITEVAT;
        public string ITEVATCOL1;
        public string ITEVATCOL2;
        public bool TRABILLABLE;
        public bool EXPBILLABLE;
        public Privotia.Shared.TRACKIT_ID EMPLOYEE;
        public string FIRSTNAME;
        public string LASTNAME;

        /// <summary>
        /// Five groups (TD, ED, RD, TSD, ESD) share one pattern: a FROM date, DAYS and OFFSET
        /// counts and an INC string, with each group's matching TO date declared further down.
        /// </summary>
        public DateTime TDFROM;
        public int TDDAYS;
        public int TDOFFSET;
        public string TDINC;
        public DateTime EDFROM;
        public int EDDAYS;
        public int EDOFFSET;
        public string EDINC;
        public DateTime RDFROM;
        public int RDDAYS;
        public int RDOFFSET;
        public string RDINC;
        public DateTime TSDFROM;
        public int TSDDAYS;
        public int TSDOFFSET;
        public string TSDINC;
        public DateTime ESDFROM;
        public int ESDDAYS;
        public int ESDOFFSET;
        public string ESDINC;

        public string DAYSTART;
        public double ADVMIN;
        public double ADVMAX;
        public string DEFVIEW;
        public string DETTIM;

        public DateTime TDTO;
        public DateTime EDTO;
        public DateTime RDTO;
        public DateTime TSDTO;
        public DateTime ESDTO;
        /// <summary>
        /// Sets a public instance field by reflection, using the thread's current culture for the
        /// binding. The name must match a field above exactly, including case, since no IgnoreCase
        /// flag is passed, and the value must suit that field's type.
        /// </summary>
        public void SetProperty(string sPropertyName, object objProperty)
        {
            GetType().InvokeMember(sPropertyName, System.Reflection.BindingFlags.SetField | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, this, new object[] { objProperty },
            System.Threading.Thread.CurrentThread.CurrentCulture);
        }
    }
}
