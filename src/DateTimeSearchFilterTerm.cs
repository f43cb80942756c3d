/*
 * Filter term holding an exact DateTime in the property bag, for comparisons against a fixed point
 * in time rather than a relative window.
 */
using System;
using System.Diagnostics;

namespace Obrotro.Console.SearchModels
{
    [Serializable]
    public class DateTimeSearchFilterTerm : SearchFilterTermModel
    {
        #region Constructors

        public DateTimeSearchFilterTerm()
        {
        }

        public DateTimeSearchFilterTerm(DateTime dateTime)
        {
            DateTime = dateTime;
        }

        #endregion

        #region Properties

        public DateTime DateTime
        {
            [DebuggerStepThrough]
            get { return PropertyBag.GetAuto<DateTime>(); }
            set { PropertyBag.SetAuto(value); }
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            // DateTime formats with the current culture, so the same term can print differently on
            // different machines.
            return ParameterName + " " + Operator + " " + DateTime;
        }

        #endregion
    }
}
