using System;
using System.Xml;
using System.Xml.Schema;

using System.Security.Principal;
using System.Globalization;

namespace Microsoft.Web.Services3.Design
{
    /// <summary>
    /// Represents a rule that can be matched against a user's <see cref="IPrincipal"/> and
    /// can have either an "allow" or "deny" effect to an authorization audit.
    /// </summary>
    internal sealed class AccessCheckRule
    {
		private bool isAllowRule;
        private string user;
		private string role;

		/// <summary>
		/// Gets the value indicating whether the rule results in an "allow" or "deny" effect.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the rule results in an "allow" effect; otherwise <see langword="false"/>.
		/// </value>
		public bool IsAllowRule
		{
			get { return this.isAllowRule; }
		}

		/// <summary>
		/// Gets the user that this rule applies to.
		/// </summary>
		/// <value>
		/// The user name.
		/// </value>
		public string User
		{
			get { return this.user; }
		}

		/// <summary>
		/// Gets the role that this rule applies to.
		/// </summary>
		/// <value>
		/// The role name.
		/// </value>
		public string Role
		{
			get { return this.role; }
		}

		/// <summary>
        /// Constructs a new access check rule.  This defaults to an "allow" rule
        /// without a user or role.
        /// </summary>
        public AccessCheckRule() : this(true) { }

        /// <summary>
        /// Constructs a new access check rule.
        /// </summary>
        /// <param name="isAllowRule">
        /// True if this is an "allow" rule, false if this is a "deny" rule
        /// </param>
        public AccessCheckRule(bool isAllowRule) : this(isAllowRule, null) {}

        /// <summary>
        /// Constructs a new access check rule.
        /// </summary>
        /// <param name="isAllowRule">
        /// True if this is an "allow" rule, false if this is a "deny" rule
        /// </param>
        /// <param name="user">
        /// Specific user name to which this rule applies.
        /// </param>
        public AccessCheckRule(bool isAllowRule, string user)
            : this(isAllowRule, user, null) { }


        /// <summary>
        /// Constructs a new access check rule.
        /// </summary>
        /// <param name="isAllowRule">
        /// True if this is an "allow" rule, false if this is a "deny" rule
        /// </param>
        /// <param name="user">
        /// Specific user name to which this rule applies.
        /// </param>
        /// <param name="role">
        /// Specific role name to which this rule applies.
        /// </param>
        public AccessCheckRule(bool isAllowRule, string user, string role)
        {
            this.isAllowRule = isAllowRule;
            this.user = user;
            this.role = role;
        }

        /// <summary>
        /// Checks the user and role information encapsulated by this rule against the user and
        /// role information encapsulated by the specified principal.
        /// </summary>
        /// <remarks>
        /// This checks the user identity in the principal if specified.  If not, it checks whether
        /// the user is in a specified role.  If the client is not in a role test is skipped.
        /// </remarks>
        /// <param name="principal">
        /// Principal user information to test against the user and roles in this rule.
        /// </param>
        /// <param name="accessCheckResult">
        /// If a match is made and the rule is satisfied, the value of the isAllow property is
        /// returned in this out param, otherwise false is returned.
        /// </param>
        /// <returns>
        /// True if a match is made to this user, false if no matches could be made on any user
        /// or role properties
        /// </returns>
        public bool TryCheckAccess(IPrincipal principal, out bool accessCheckResult)
        {
            if (principal == null)
                throw new ArgumentNullException("principal");

            bool ruleMatching = this.IsRuleMatching(principal);
            // A non-matching rule reports false here even if it is a deny rule. Callers must use
            // the return value to tell "no match" from "denied".
            accessCheckResult = (ruleMatching && this.isAllowRule);
            return ruleMatching;
        }

		/// <summary>
		/// Returns a value indicating whether the rule matches the principal.
		/// </summary>
		private bool IsRuleMatching(IPrincipal principal)
		{
			bool ruleMatching = false;

			// A missing identity becomes a null name. string.Compare treats two nulls as equal, so
			// a rule with no user matches such a principal.
			string identityName = (principal.Identity == null ? null : principal.Identity.Name);

			// The wildcard "*" must match exactly, while user names are compared
			// case-insensitively. The role is consulted only when the user test fails.
			if (this.user == "*" || string.Compare(this.user, identityName, StringComparison.OrdinalIgnoreCase) == 0)
			{
				// Check the input identity name wildcard or exact match rule
				ruleMatching = true;
			}
			else if (this.role != null && principal.IsInRole(this.role))
			{
				// Check the role membership rule
				ruleMatching = true;
			}

			return ruleMatching;
		}

        /// <summary>
        /// Write this rule out to the specified XmlWriter.
        /// </summary>
        /// <param name="writer">XmlWriter to which to serialize this rule.</param>
        internal void WriteXml(XmlWriter writer)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");

            // The element name alone carries the allow or deny effect; ReadXml maps it back the
            // same way.
            if (this.isAllowRule)
                writer.WriteStartElement("allow");
            else
                writer.WriteStartElement("deny");

            // Null user or role is omitted rather than written empty, matching TryGetAttribute,
            // which ignores missing or empty attributes.
            if (this.user != null)
                PolicyAssertion.WriteAttribute(writer, "user", this.user);

            if (this.role != null)
                PolicyAssertion.WriteAttribute(writer, "role", this.role);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Read a rule from the specified XmlReader
        /// </summary>
        /// <param name="reader">XmlReader from which to deserialize this rule.</param>
        internal void ReadXml(XmlReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            if (reader.Name == "allow")
                this.isAllowRule = true;
            else if (reader.Name == "deny")
                this.isAllowRule = false;
            else
                throw new FormatException(
                    string.Format(CultureInfo.CurrentCulture,
                        "'allow' or 'deny' element was expected, but the '{0}' element was found.",
                        reader.Name));

            // A missing or empty attribute leaves the field's current value in place.
            PolicyAssertion.TryGetAttribute(reader, "user", ref this.user);
            PolicyAssertion.TryGetAttribute(reader, "role", ref this.role);

            // IsEmptyElement must be read before ReadStartElement moves the reader. A self-closing
            // <allow/> has no end tag to consume.
            bool empty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (!empty) reader.ReadEndElement();
        }
    }
}
