/*
 * Holds the settings for a SOAP TCP transport: default port, socket flags, inbound and outbound
 * connection limits, host allow and deny lists, and idle, receive and send timeouts in
 * milliseconds. Each numeric setter checks its range and throws ArgumentOutOfRangeException when
 * the value is out of range. Clone builds a copy through those setters and gives the copy its own
 * host lists. The host lists have no setters, so callers edit the returned ArrayList objects in
 * place.
 */
namespace Microsoft.Web.Services3.Messaging
{
	using System;
	using System.Collections;

	internal sealed class SoapTcpTransportOptions : ICloneable
	{
		private bool _defaultAllow = true;
		private int _defaultPort = 8081; //default SoapTCP transport port number
		private bool _exclusiveUse = true;
		private ArrayList _hostsAllow = new ArrayList();
		private ArrayList _hostsDeny = new ArrayList();
		private int _idleTimeout = 120000;  //120 seconds
		private int _receiveTimeout = 90000;    //1.5 minutes
		private int _sendTimeout = 90000;   //1.5 minutes
		private bool _noDelay = true;
		private int _inboundLimit = 16;     //default connection limit
		private int _outboundLimit = 16;    //default connection limit

		public SoapTcpTransportOptions()
		{
		}

		/// <summary>
		/// Values are assigned through the property setters, so each range check runs again on the
		/// copy; the host lists are copied into new lists.
		/// </summary>
		public object Clone()
		{
			SoapTcpTransportOptions options = new SoapTcpTransportOptions();
			options.DefaultPort = _defaultPort;
			options.ExclusiveAddressUse = _exclusiveUse;
			options.NoDelay = _noDelay;
			options.InboundConnectionLimit = _inboundLimit;
			options.OutboundConnectionLimit = _outboundLimit;
			options.IdleTimeout = _idleTimeout;
			options.ReceiveTimeout = _receiveTimeout;
			options.SendTimeout = _sendTimeout;
			options.DefaultAllow = _defaultAllow;
			options._hostsAllow = (ArrayList)_hostsAllow.Clone();
			options._hostsDeny = (ArrayList)_hostsDeny.Clone();
			return options;
		}

		public int InboundConnectionLimit
		{
			get
			{
				return _inboundLimit;
			}
			set
			{
				// Accepts -1 or any positive count. Zero and anything below -1 throw, so 0 and -5
				// fail while -1 and 1 pass.
				if (value < -1 || value == 0)
					throw new ArgumentOutOfRangeException(SR.GetString("WSE828", value));
				_inboundLimit = value;
			}
		}

		public int OutboundConnectionLimit
		{
			get
			{
				return _outboundLimit;
			}
			set
			{
				if (value < -1 || value == 0)
					throw new ArgumentOutOfRangeException(SR.GetString("WSE829", value));
				_outboundLimit = value;
			}
		}

		public bool DefaultAllow
		{
			get
			{
				return _defaultAllow;
			}
			set
			{
				_defaultAllow = value;
			}
		}

		public int DefaultPort
		{
			get
			{
				return _defaultPort;
			}
			set
			{
				// Only negative ports are rejected here. Zero is accepted and there is no upper
				// bound check.
				if (value < 0)
					throw new ArgumentOutOfRangeException("DefaultPort");
				_defaultPort = value;
			}
		}

		public bool ExclusiveAddressUse
		{
			get
			{
				return _exclusiveUse;
			}
			set
			{
				_exclusiveUse = value;
			}
		}

		/// <summary>
		/// Callers add to or remove from this list directly. Clone gives the copy a separate
		/// ArrayList, so changes to one options object's list do not appear in the other's.
		/// </summary>
		public ArrayList HostsAllow
		{
			get
			{
				return _hostsAllow;
			}
		}

		public ArrayList HostsDeny
		{
			get
			{
				return _hostsDeny;
			}
		}

		public int IdleTimeout
		{
			get
			{
				return _idleTimeout;
			}
			set
			{
				// The idle timeout must be at least 30000 ms unless it is Timeout.Infinite (-1).
				// For example, 29999 throws while -1 and 30000 pass.
				if (value < 30000 && value != System.Threading.Timeout.Infinite)
					throw new ArgumentOutOfRangeException("IdleTimeout", SR.GetString("WSE812"));
				_idleTimeout = value;
			}
		}

		public bool NoDelay
		{
			get
			{
				return _noDelay;
			}
			set
			{
				_noDelay = value;
			}
		}

		public int ReceiveTimeout
		{
			get
			{
				return _receiveTimeout;
			}
			set
			{
				// Same rule as SendTimeout, with a 10000 ms floor: 9999 throws, -1 (Infinite)
				// passes.
				if (value < 10000 &&
					value != System.Threading.Timeout.Infinite)
					throw new ArgumentOutOfRangeException("ReceiveTimeout",
						SR.GetString("WSE830", "ReceiveTimeout", "10000", value));
				_receiveTimeout = value;
			}
		}

		public int SendTimeout
		{
			get
			{
				return _sendTimeout;
			}
			set
			{
				if (value < 10000 &&
					value != System.Threading.Timeout.Infinite)
					throw new ArgumentOutOfRangeException("SendTimeout",
						SR.GetString("WSE830", "SendTimeout", "10000", value));
				_sendTimeout = value;
			}
		}
	}
}
