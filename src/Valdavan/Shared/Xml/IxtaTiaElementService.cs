/*
 * Gathers the fixed strings used as XML names: attribute names in Attribute, element tag names in
 * Tag and boolean text in Value. Each nested class sets private static readonly fields in its
 * static constructor, which runs before the first property read. It exposes them through getters
 * marked DebuggerStepThrough, so stepping passes over them. The outer class has only a private
 * constructor and serves as a namespace for the three groups.
 */
using System.Diagnostics;
using System.Reflection;
using System.Xml;

using Valdavan.Shared.Globalization;

namespace Valdavan.Shared.Xml
{
    internal sealed class IxtaTiaElementService
    {
        #region Constructors

        private IxtaTiaElementService()
        {
        }

        #endregion

        #region Classes

        /// <summary>
        /// Within IxtaTiaElementService, the unqualified name Attribute binds to this nested class
        /// rather than System.Attribute.
        /// </summary>
        public class Attribute
        {
            #region Static Fields

            /// <summary>
            /// Each field holds text spelled the same as the property that returns it. A writer and
            /// a reader that both go through these properties therefore agree on the names.
            /// </summary>
            private static readonly string application;
            private static readonly string assembly;
            private static readonly string assemblyLocation;
            private static readonly string @checked;
            private static readonly string count;
            private static readonly string isEmfImage;
            private static readonly string isImage;
            private static readonly string isKey;
            private static readonly string isList;
            private static readonly string isNull;
            private static readonly string isRef;
            private static readonly string isSer;
            private static readonly string length;
            private static readonly string location;
            private static readonly string name;
            private static readonly string @ref;
            private static readonly string type;
            private static readonly string value;
            private static readonly string version;

            #endregion

            #region Properties

            public static string Application {[DebuggerStepThrough] get {return application;}}
            public static string Assembly {[DebuggerStepThrough] get {return assembly;}}
            public static string AssemblyLocation {[DebuggerStepThrough] get {return assemblyLocation;}}
            public static string Checked {[DebuggerStepThrough] get {return @checked;}}
            public static string Count {[DebuggerStepThrough] get {return count;}}
            public static string IsEmfImage {[DebuggerStepThrough] get {return isEmfImage;}}
            public static string IsImage {[DebuggerStepThrough] get {return isImage;}}
            public static string IsKey {[DebuggerStepThrough] get {return isKey;}}
            public static string IsList {[DebuggerStepThrough] get {return isList;}}
            public static string IsNull {[DebuggerStepThrough] get {return isNull;}}
            public static string IsRef {[DebuggerStepThrough] get {return isRef;}}
            public static string IsSer {[DebuggerStepThrough] get {return isSer;}}
            public static string Length {[DebuggerStepThrough] get {return length;}}
            public static string Location {[DebuggerStepThrough] get {return location;}}
            public static string Name {[DebuggerStepThrough] get {return name;}}
            public static string Ref {[DebuggerStepThrough] get {return @ref;}}
            public static string Type {[DebuggerStepThrough] get {return type;}}
            public static string Value {[DebuggerStepThrough] get {return value;}}
            public static string Version {[DebuggerStepThrough] get {return version;}}

            #endregion

            /// <summary>
            /// These fields are assigned only here, and readonly blocks later writes. Changing a
            /// string here changes the name seen by every caller of its property.
            /// </summary>
            static Attribute()
            {
                application = "Application";
                assembly = "Assembly";
                assemblyLocation = "AssemblyLocation";
                @checked = "Checked";
                count = "Count";
                length = "Length";
                isEmfImage = "IsEmfImage";
                isImage = "IsImage";
                isKey = "IsKey";
                isList = "IsList";
                isNull = "IsNull";
                isRef = "IsRef";
                isSer = "IsSer";
                location = "Location";
                name = "Name";
                @ref = "Ref";
                type = "Type";
                value = "Value";
                version = "Version";
            }
        }

        public class Tag
        {
            #region Static Fields

            private static readonly string category;
            private static readonly string item;
            private static readonly string toolbox;

            #endregion

            #region Properties

            public static string Category {[DebuggerStepThrough] get {return category;}}
            public static string Item {[DebuggerStepThrough] get {return item;}}
            public static string Toolbox {[DebuggerStepThrough] get {return toolbox;}}
            #endregion

            static Tag()
            {
                category = "Category";
                item = "Item";
                toolbox = "Toolbox";
            }
        }

        /// <summary>
        /// Boolean text for attribute values, taken from bool.TrueString and bool.FalseString, so
        /// it matches bool.ToString() and is accepted by bool.Parse.
        /// </summary>
        public class Value
        {
            #region Static Fields

            private static readonly string @false;
            private static readonly string @true;

            #endregion

            #region Properties

            public static string False {[DebuggerStepThrough] get {return @false;}}
            public static string True {[DebuggerStepThrough] get {return @true;}}
            #endregion

            static Value()
            {
                // The framework constants are used instead of typed literals so the text is the
                // same as bool.ToString() in every culture.
                @false = bool.FalseString;
                @true = bool.TrueString;
            }
        }

        #endregion
    }
}
