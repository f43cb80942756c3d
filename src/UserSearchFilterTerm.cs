/*
 * Filter term holding a user name and an IncludeGroups flag, both kept in the property bag.
 */
using System;
using System.Diagnostics;

namespace Obrotro.Console.SearchModels
{
    [Serializable]
    public sealed class UserSearchFilterTerm : SearchFilterTermModel
    {
        #region Properties

        public string UserName
        {
            [DebuggerStepThrough]
            get { return PropertyBag.GetAuto<string>(); }
            set { PropertyBag.SetAuto(value); }
        }

        public bool IncludeGroups
        {
            [DebuggerStepThrough]
            get { return PropertyBag.GetAuto<bool>(); }
            set { PropertyBag.SetAuto(value); }
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            // The flag only adds a suffix when it is true: "Owner Equals user1 (Include groups)"
            // versus "Owner Equals user1".
            return ParameterName + " " + Operator + " " + UserName + (IncludeGroups ? " (Include groups)" : String.Empty);
        }

        #endregion
    }
}
