using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Xml.Schema;
using System.Globalization;
using System.Collections.Generic;

using Microsoft.Web.Services3.Configuration;

namespace Microsoft.Web.Services3.Design
{
	/// <summary>
    /// Represents a Web Services policy assertion in a security policy.
    /// </summary>
    internal abstract class PolicyAssertion
    {
		/// <summary>
		/// Creates an input <see cref="SoapFilter"/> to be used on a client of a service.
		/// </summary>
        public abstract SoapFilter CreateClientInputFilter(FilterCreationContext context);

		/// <summary>
		/// Creates an output <see cref="SoapFilter"/> to be used on a client of a service.
		/// </summary>
		public abstract SoapFilter CreateClientOutputFilter(FilterCreationContext context);

		/// <summary>
		/// Creates an input <see cref="SoapFilter"/> to be used on a service.
		/// </summary>
		public abstract SoapFilter CreateServiceInputFilter(FilterCreationContext context);

		/// <summary>
		/// Creates an output <see cref="SoapFilter"/> to be used on a service.
		/// </summary>
		public abstract SoapFilter CreateServiceOutputFilter(FilterCreationContext context);

        /// <summary>
        /// Initializes a new instance of the <see cref="PolicyAssertion"/> class.
        /// </summary>
        protected PolicyAssertion() { }

        /// <summary>
        /// Writes an XML representation of this policy assertion to the specified XML writer.
        /// </summary>
        /// <remarks>
        /// Overriding this method enables the assertion to participate in the policy serialization.
        /// No additional changes are required to the policy reader or writer implementation.
        /// Policy reader and writer are implemented in a way that any policy assertions can be expressed
        /// using child elements and attributes.
        /// Either attributes or child elements can be used.
        /// </remarks>
        /// <param name="writer">An <see cref="XmlWriter"/> object to which XML content should be written.</param>
        public virtual void WriteXml(XmlWriter writer) 
        {
            // The base implementations throw, so an assertion that does not override these cannot
            // be serialized, cloned or read.
            throw new NotImplementedException(SR.GetString("WSE2126"));
        }

        /// <summary>
        /// Reads XML representation of an instance of an implementation of this abstract class into this abstract object.
        /// </summary>
        /// <remarks>
        /// Overriding this method enables the assertion to participate in the policy deserialization.
        /// No additional changes are required to the policy reader or writer implementation.
        /// </remarks>
		/// <param name="reader">An <see cref="XmlReader"/> object from which XML content should be read.</param>
		/// <param name="extensions">An <see cref="IDictionary{TKey,TValue}"/> object containing extensions.</param>
        public virtual void ReadXml(XmlReader reader, IDictionary<string,Type> extensions) 
        {
            throw new NotImplementedException(SR.GetString("WSE2125"));
        }

		/// <summary>
		/// Returns a collection of extensions to the policy schema that may appear in this assertion.
		/// </summary>
		/// <returns>
		/// An <see cref="IEnumerable{T}"/> object containing a collection of <see cref="KeyValuePair{TKey,TValue}"/> objects.
		/// </returns>
		public virtual IEnumerable<KeyValuePair<string, Type>> GetExtensions()
		{
			throw new NotImplementedException(SR.GetString("WSE2124"));
		}

		/// <summary>
        /// Performs a deep clone of this policy assertion by serializing and deserializing
        /// the assertion.
        /// </summary>
		/// <returns>
		/// An clone of the current <see cref="PolicyAssertion"/> class.
		/// </returns>
        internal PolicyAssertion DeepClone()
        {
            //
            // Make a deep copy of the policy filter by serializaing it as Xml
            // and deserializing into a new version that is strongly typed.
            //
            Policies scratchPad = new Policies();
            // Cloning round-trips through Policies XML. It only works for assertions that override
            // both WriteXml and ReadXml and whose type the reader can resolve.
            scratchPad["clone"] = new Policy(new PolicyAssertion[] { this });
            MemoryStream cloneStream = new MemoryStream();
            XmlWriter writer = new XmlTextWriter(cloneStream, Encoding.UTF8);

            scratchPad.WriteXml(writer);
            writer.Flush();
            // Rewind so the reader starts at the beginning of what was just written.
            cloneStream.Seek(0, SeekOrigin.Begin);

            scratchPad = new Policies();
            scratchPad.ReadXml(new XmlTextReader(cloneStream));

            // The clone is the single assertion stored under the "clone" key in the freshly read
            // policies.
            return scratchPad["clone"].Assertions[0];
        }

		/// <summary>
		/// Creates an extension instance of the specified <paramref name="name"/>.
		/// </summary>
		/// <typeparam name="T">The type to cast the extension to.</typeparam>
		/// <param name="name">The name of extension to create.</param>
		/// <param name="extensions">The dictionary containing the extensions.</param>
		/// <returns>An instance of the type <typeparamref name="T"/>.</returns>
		internal static T CreateExtensionInstance<T>(string name, IDictionary<string, Type> extensions) where T : class
		{
			if (name == null)
				throw new ArgumentNullException("name");

			if (extensions == null)
				throw new ArgumentNullException("extensions");

			// An unregistered name is treated as malformed policy input, so it raises
			// FormatException rather than a lookup error.
			if (extensions.ContainsKey(name) == false)
			{
                throw new FormatException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Policy extension with name '{0}' is not registered.", 
                        name ) );
			}

			Type extensionType = extensions[name];
			// The registered type needs a public parameterless constructor;
			// Activator.CreateInstance throws otherwise.
			object extensionObject = Activator.CreateInstance(extensionType);

			if (extensionObject == null)
			{
				throw new InvalidOperationException( string.Format( CultureInfo.CurrentCulture,
                    "Unable to instantiate policy extension of type {0}.",
                    extensionType.AssemblyQualifiedName ) );
			}

			// The "as" cast yields null for a type that is not a T, which is reported below
			// instead of an InvalidCastException.
			T result = extensionObject as T; 

			if (result == null)
			{
				throw new InvalidOperationException( 
                    string.Format( CultureInfo.CurrentCulture,
                        "Type {0} does not derive from {1}",
					    extensionType.AssemblyQualifiedName, typeof(T).AssemblyQualifiedName) );
			}

			return result;
		}

        /// <summary>
        /// Reads the named attribute from the XmlReader into <paramref name="value"/>.
        /// </summary>
        /// <remarks>
        /// <paramref name="value"/> must be a ref variable because this method will change
        /// the instance of value passed in during the course of its execution.  If this method 
        /// returns false, then <paramref name="value"/> is left unchanged.
        /// </remarks>
        /// <typeparam name="T">The type of value to extract from <paramref name="reader"/>.</typeparam>
        /// <param name="reader">XmlReader from which to extract the attribute value.</param>
        /// <param name="name">
        /// Name of the property to extract from the XmlReader and convert into the appropriate
        /// property type.  The string to property value conversion is made according to first
        /// type of the property and then the value stored in the property.
        /// </param>
        /// <param name="value">
        /// Value to store the string read from <paramref name="reader"/> into
        /// in a strongly typed form (int32, string, bool, or enum member).
        /// </param>
        /// <returns>
        /// True if the attribute found and parsed correctly with the appropriate type, otherwise
        /// returns false and leaves the value of type T parameter unchanged.
        /// </returns>
        internal static bool TryGetAttribute<T>(XmlReader reader, string name, ref T value)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            string str = reader.GetAttribute(name);

            // A missing or empty attribute returns false and leaves value untouched, so callers
            // can preset defaults.
            if (str == null || str.Length == 0)
                return false;

            // String is tested by type because a null string value would fail the "is" checks. The
            // other branches test the boxed current value, so for a nullable or reference T they
            // fall through to the unsupported-type error.
            if (typeof(T) == typeof(string))
            {
                value = (T) ((object) str);
            }
            else if (value is bool)
            {
                // Matching is case-insensitive, so "TRUE" and "False" are accepted; anything else
                // throws.
                if (string.Compare(str, "true", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    value = (T) ((object) true);
                }
                else if (string.Compare(str, "false", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    value = (T) ((object) false);
                }
                else
                {
                    throw new FormatException(
                        string.Format(CultureInfo.CurrentCulture,
                            "Expected boolean attribute value of 'true' or 'false', but encountered '{0}'.",
                            str));
                }
            }
            else if (value is Enum)
            {
                // Enum.Parse here is case-sensitive and throws ArgumentException for an unknown
                // member name.
                value = (T) Enum.Parse(typeof(T), str);
            }
            else if (value is int)
            {
                // The invariant culture is used. A non-numeric or out-of-range value throws
                // FormatException or OverflowException.
                value = (T) ((object) int.Parse(str, CultureInfo.InvariantCulture));
            }
            else
            {
                throw new InvalidOperationException(
                    string.Format(CultureInfo.CurrentCulture,
                        "Unsupported attribute type {0}",
                        typeof(T).FullName));
            }

            return true;
        }

        /// <summary>
        /// Write an attibute to the XmlWriter for an in-memory <paramref name="value"/>.
        /// </summary>
        /// <remarks>
        /// This method supports writing values of type string, boolean, enumeration, or
        /// integer.
        /// </remarks>
        /// <typeparam name="T">Type of the named attribute and its value.</typeparam>
        /// <param name="writer">XmlWriter to which to write attributes.</param>
        /// <param name="name">
        /// Name of the attribute to write, as in &lt;attribute name="name"/&gt;.
        /// </param>
        internal static void WriteAttribute<T>(XmlWriter writer, string name, T value)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");

            string str;

            // The type checks follow the same order as TryGetAttribute, so each supported type
            // written here can be read back.
            if (typeof(T) == typeof(string))
            {
                str = (string) ((object) value);
            }
            else if (value is bool)
            {
                // Booleans are written in lowercase, which the case-insensitive reader accepts.
                str = ((bool) ((object) value)) ? "true" : "false";
            }
            else if (value is Enum)
            {
                // Enum.ToString gives the member name, which Enum.Parse in TryGetAttribute maps
                // back.
                str = value.ToString();
            }
            else if (value is int)
            {
                str = value.ToString();
            }
            else
            {
                throw new InvalidOperationException(
                    string.Format(CultureInfo.InvariantCulture,
                        "Unsupported attribute type {0}",
                        typeof(T).FullName));
            }

            writer.WriteAttributeString(name, str);
        }
    }
}
