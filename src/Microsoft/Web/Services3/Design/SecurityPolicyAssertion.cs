using System;
using System.Xml;
using System.Collections.Generic;

using Microsoft.Web.Services3.Configuration;

namespace Microsoft.Web.Services3.Design
{
    /// <summary>
    /// Represents a Web Services policy assertion in a security policy.
    /// </summary>
    internal abstract class SecurityPolicyAssertion : PolicyAssertion
    {
        private bool establishSecurityContext;
		private bool renewExpiredSecurityContext;
        private bool requireSignatureConfirmation;
		private MessageProtectionOrder messageProtectionOrder;
        private bool requireDerivedKeys;
        private EndpointProtectionRequirements protection;
        private int ttlInSeconds;
        private string clientActor;
        private string serviceActor;

		/// <summary>
		/// Gets or sets the client actor name, such as "uri:myactor".
		/// </summary>
		/// <value>
		/// The client actor name. The actor name cannot be <see langword="null"/> but can be an empty string.
		/// </value>
		/// <exception cref="ArgumentNullException">
		/// The specified value is <see langword="null"/>.
		/// </exception>
		public string ClientActor
		{
			get
			{
				return this.clientActor;
			}

			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				this.clientActor = value;
			}
		}

		/// <summary>
		/// Gets or sets the service actor name, such as "http://schemas.microsoft.com/ws/2005/05/routing/finalActor".
		/// </summary>
		/// <value>
		/// The service actor name. The actor name cannot be <see langword="null"/> but can be an empty string.
		/// </value>
		/// <exception cref="ArgumentNullException">
		/// The specified value is <see langword="null"/>.
		/// </exception>
		public string ServiceActor
		{
			get
			{
				return this.serviceActor;
			}

			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				this.serviceActor = value;
			}
		}

		/// <summary>
        /// Gets or sets the TTL, in seconds, that is used to check for message expiration.
        /// </summary>
        /// <value>
        /// The TTL, in seconds, that is used to check for message expiration. 
        /// The default is the value from the configuration.
        /// </value>
        /// <exception cref="ArgumentOutOfRangeException">
        /// The specified value is negative and not -1.
        /// </exception>
        public int TtlInSeconds
        {
            get
            {
                return ttlInSeconds;
            }

            set
            {
                // -1 is the only negative value accepted, so -5 throws while 0 and -1 are kept.
                if (value < 0 && value != -1)
                    throw new ArgumentOutOfRangeException("TtlInSeconds", SR.GetString("WSE060"));

                ttlInSeconds = value;
            }
        }

        /// <summary>
        /// Gets or sets whether security to create/verify messages must be based on derived keys.
        /// </summary>
        /// <value>
        /// True if derived keys are to be used, false if derived keys are not to be used.
        /// </value>
        public bool RequireDerivedKeys
        {
            get
            {
                return this.requireDerivedKeys;
            }

            set
            {
                this.requireDerivedKeys = value;
            }
        }

		/// <summary>
		/// Gets or sets a value indicating whether to establish a secure context.
		/// </summary>
		/// <value>
        /// <see langword="true"/> if negotiation of messages can occur; otherwise <see langword="false" />.
		/// </value>
        public bool EstablishSecurityContext
        {
            get { return establishSecurityContext; }
            set { establishSecurityContext = value; }
        }

		/// <summary>
		/// Gets or sets a value indicating whether to renew an expired context.
		/// </summary>
		/// <value>
        /// <see langword="true"/> if an expired context can be renewed; otherwise <see langword="false" />.
		/// </value>
		public bool RenewExpiredSecurityContext
		{
			get { return renewExpiredSecurityContext; }
			set { renewExpiredSecurityContext = value; }
		}

		/// <summary>
		/// Gets or sets the message protection order.
		/// </summary>
		/// <value>
		/// A <see cref="MessageProtectionOrder"/> value indicating the order of signing and encrypting.
		/// </value>
		public MessageProtectionOrder MessageProtectionOrder
		{
			get
			{
				return this.messageProtectionOrder;
			}

			set
			{
				// Values outside the defined protection orders are rejected, including arbitrary
				// casts of integers to the enum.
				if (!MessageProtectionOrderHelper.IsDefined(value))
					throw new ArgumentOutOfRangeException("value");

				this.messageProtectionOrder = value;
			}
		}
        
		/// <summary>
		/// Gets or sets a value indicating whether to require signature confirmations
		/// when this is the service to validate that the client received a signed SOAP message.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if signature confirmation is required; otherwise <see langword="false" />.
		/// </value>
		public bool RequireSignatureConfirmation
		{
			get { return requireSignatureConfirmation; }
			set { requireSignatureConfirmation = value; }
		}

        /// <summary>
        /// Gets the protection requirements.
        /// </summary>
        public EndpointProtectionRequirements Protection
        {
            get { return protection; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityPolicyAssertion"/> class.
        /// </summary>
        protected SecurityPolicyAssertion()
        {
            // Defaults are set here and survive ReadAttributes for any attribute the XML omits.
            // Actors start empty rather than null, because their setters reject null.
            protection = new EndpointProtectionRequirements();
            clientActor = string.Empty;
            serviceActor = string.Empty;
            establishSecurityContext = false;
            renewExpiredSecurityContext = true;
            // The default TTL comes from the security configuration when the instance is built.
            ttlInSeconds = 
                WebServicesConfiguration.SecurityConfiguration.DefaultTtlInSeconds;
        }

        /// <summary>
        /// Writes the attribute properties of this instance out to a given XmlWriter.
        /// </summary>
        /// <param name="writer">XmlWriter being written to.</param>
        protected void WriteAttributes(XmlWriter writer)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");

            // The booleans, the protection order and the TTL are always written, so a round trip
            // reproduces them even if the defaults change.
            WriteAttribute(writer, "establishSecurityContext", establishSecurityContext);
            WriteAttribute(writer, "renewExpiredSecurityContext", renewExpiredSecurityContext);
            WriteAttribute(writer, "requireSignatureConfirmation", requireSignatureConfirmation);
            WriteAttribute(writer, "messageProtectionOrder", messageProtectionOrder);
            WriteAttribute(writer, "requireDerivedKeys", requireDerivedKeys);

            // Empty actors are omitted. The reader ignores empty attributes, so writing them would
            // change nothing on read-back.
            if (clientActor != null && clientActor.Length > 0)
                WriteAttribute(writer, "clientActor", clientActor);

            if (serviceActor != null && serviceActor.Length > 0)
                WriteAttribute(writer, "serviceActor", serviceActor);

            WriteAttribute(writer, "ttlInSeconds", ttlInSeconds);
        }

        /// <summary>
        /// Reads the attribute properties of this instance from a given XmlReader.
        /// </summary>
        /// <param name="reader">XmlReader being read from.</param>
        protected void ReadAttributes(XmlReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            // Each missing attribute keeps its current value, usually the constructor default.
            TryGetAttribute(reader, "establishSecurityContext", ref establishSecurityContext);
            TryGetAttribute(reader, "renewExpiredSecurityContext", ref renewExpiredSecurityContext);
            TryGetAttribute(reader, "requireSignatureConfirmation", ref requireSignatureConfirmation);
            TryGetAttribute(reader, "messageProtectionOrder", ref messageProtectionOrder);
            TryGetAttribute(reader, "requireDerivedKeys", ref requireDerivedKeys);
            TryGetAttribute(reader, "clientActor", ref clientActor);
            TryGetAttribute(reader, "serviceActor", ref serviceActor);

            // The TTL is read into the field, bypassing the TtlInSeconds setter, so its range rule
            // is checked again here.
            TryGetAttribute(reader, "ttlInSeconds", ref ttlInSeconds);
            if (ttlInSeconds < 0 && ttlInSeconds != -1)
                throw new ArgumentOutOfRangeException("ttlInSeconds", SR.GetString("WSE060"));
        }

        /// <summary>
        /// Writes an XML representation of this policy assertion's elements.
        /// </summary>
        /// <remarks>
        /// This assertion writes the protection requirements as its elements. Overriding this method
        /// enables the assertion to participate in the policy serialization.
        /// </remarks>
        /// <param name="writer">An <see cref="XmlWriter"/> object to which XML content should be written.</param>
        protected void WriteElements(XmlWriter writer)
        {
            // Protection requirements are written as child elements, while the other settings are
            // written as attributes by WriteAttributes.
            this.protection.WriteInnerXml(writer);
        }

        /// <summary>
        /// Reads XML representation of this assertion's elements.
        /// </summary>
        /// <remarks>
        /// This assertion reads the protection requirements from its elements. Overriding this method
        /// enables the assertion to participate in the policy deserialization.
        /// </remarks>
        /// <param name="reader">An <see cref="XmlReader"/> object from which XML content should be read.</param>
		/// <param name="extensions">An <see cref="IDictionary{TKey,TValue}"/> object containing extensions.</param>
        protected void ReadElements(XmlReader reader, IDictionary<string, Type> extensions)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");
            
            // A null extensions dictionary is rejected even though protection requirements are
            // read without it.
            if (extensions == null)
                throw new ArgumentNullException("extensions");

            this.protection.ReadInnerXml(reader);
        }
    }
}
