/*
 * Wraps a stream so that Close does not call the base Close. It only raises the supplied callback,
 * with this wrapper as sender, when one was given.
 */
namespace Microsoft.Web.Services3.Mime
{
	using System;
	using System.IO;

	internal class ClosableStream : DelegatedStream
	{
		private EventHandler onClose;

		public ClosableStream(Stream stream, EventHandler onClose) :
			base(stream)
		{
			this.onClose = onClose;
		}

		public override void Close()
		{
			if (onClose != null)
				onClose(this, new EventArgs());
		}
	}
}
