/*
 * Filter term that holds a value of any enum type and stays serializable as two strings: the
 * enum's full type name and its member name. Setting Value fills both strings. Setting the
 * strings, as XmlSerializer does, rebuilds Value by looking the type up in the statically
 * registered assemblies. RegisterEnumAssembly must therefore be called for the enum's assembly
 * before a term is read back from its strings, or the lookup throws.
 */
using System.Collections.Generic;
using System;
using System.Globalization;
using System.Xml.Serialization;
using System.Linq;
using System.Reflection;

namespace Obrotro.Console.SearchModels
{
    /// <summary>
    /// This treats all enums same and does not have explicit domain knowledge
    /// </summary>
    [Serializable]
    public sealed class EnumSearchFilterTerm : SearchFilterTermModel
    {
        #region Constructors

        public EnumSearchFilterTerm()
        {
        }

        public EnumSearchFilterTerm(Enum value)
        {
            Value = value;
        }

        #endregion

        #region Properties

        [XmlIgnore]
        public Enum Value
        {
            get { return _value; }
            set 
            {
                _value = value;
                // The flag stops the two string setters below from re-resolving the type while
                // they are filled from a value that is already known.
                _updatingValue = true;
                EnumTypeName = _value.GetType().FullName;
                EnumStringValue = _value.ToString();
                _updatingValue = false;
            }
        }

        public string EnumTypeName
        {
            get { return _enumTypeName; }
            set
            {
                _enumTypeName = value;
                UpdateValue();
            }
        }

        public string EnumStringValue
        {
            get { return _enumStringValue; }
            set
            {
                _enumStringValue = value;
                UpdateValue();
            }
        }

        public void UpdateValue()
        {
            // Resolves only once both strings are non-empty, so they may be assigned in either
            // order; the first assignment does nothing.
            if (!_updatingValue && !String.IsNullOrEmpty(_enumTypeName) && !String.IsNullOrEmpty(_enumStringValue))
            {
                // Takes the first registered assembly that knows the type name; HashSet
                // enumeration order is not defined, so which assembly wins is not fixed if several
                // define the name.
                Type enumType = _enumAssemblies.Select(a => a.GetType(_enumTypeName, false))
                                               .FirstOrDefault(t => t != null);

                if (enumType == null)
                {
                    throw new InvalidOperationException(
                        String.Format(CultureInfo.CurrentCulture, "Type {0} could not be found", _enumTypeName));
                }

                // Member names are compared exactly. If none matches, _value keeps its previous
                // content. With aliased members, the last match wins.
                foreach (object enumValue in Enum.GetValues(enumType))
                {
                    if (String.Equals(enumValue.ToString(), EnumStringValue))
                    {
                        _value = enumValue as Enum;
                    }
                }
            }
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            return ParameterName + " " + Operator + " " + Value;
        }

        #endregion

        private Enum _value;
        private string _enumTypeName;
        private bool _updatingValue;
        private string _enumStringValue;

        /// <summary>
        /// Static, so it is shared by every instance; registering the same assembly again has no
        /// effect.
        /// </summary>
        private static HashSet<Assembly> _enumAssemblies = new HashSet<Assembly>();

        public static void RegisterEnumAssembly(Assembly assembly)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException("assembly");
            }

            _enumAssemblies.Add(assembly);
        }
    }
}
