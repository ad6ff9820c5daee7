/*
 * Accumulates bytes in a growable array. Characters are written one byte each, and any char above
 * 0xFF is rejected with FormatException. Length is the count written so far. GetBuffer returns the
 * backing array, which may be longer than Length and may be replaced by a later growth. Reset only
 * rewinds the count and leaves old bytes in place.
 */
namespace Microsoft.Web.Services3.Mime
{
	using System;
	using System.Globalization;

	internal class BufferBuilder
	{
		private byte[] _buffer;
		private int _offset;

		public BufferBuilder() : this (256)
		{
		}

		public BufferBuilder(int initialSize)
		{
			_buffer = new byte[initialSize];
		}

		public int Length
		{
			get
			{
				return _offset;
			}
		}

		/// <summary>
		/// Grows to at least double the size, or to exactly what is needed if that is larger. For
		/// example, a 256-byte array holding 250 bytes that needs 600 more becomes max(512, 850) =
		/// 850 bytes, with the 250 bytes copied over.
		/// </summary>
		private void EnsureBuffer(int count)
		{
			if (count > _buffer.Length - _offset)
			{
				byte[] newBuffer = new byte[Math.Max(_buffer.Length * 2, _offset + count)];
				Buffer.BlockCopy(_buffer, 0, newBuffer, 0, _offset);
				_buffer = newBuffer;
			}
		}

		public byte[] GetBuffer()
		{
			return _buffer;
		}

		public void Append(byte value)
		{
			EnsureBuffer(1);
			_buffer[_offset++] = value;
		}

		public void Append(char value)
		{
			EnsureBuffer(1);
			
			if (value > 0xff)
				throw new FormatException(SR.GetString("WSE2163"));

			_buffer[_offset++] = (byte)value;
		}

		/// <summary>
		/// Writes the integer as invariant decimal text, so -42 adds the bytes for '-', '4', '2'.
		/// </summary>
		public void Append(int value)
		{
			Append(value.ToString(CultureInfo.InvariantCulture));
		}

		public void Append(byte[] value)
		{
			Append(value, 0, value.Length);
		}

		public void Append(byte[] value, int offset, int count)
		{
			EnsureBuffer(count);
			Buffer.BlockCopy(value, offset, _buffer, _offset, count);
			_offset += count;
		}

		public void Append(char[] value)
		{
			Append(value, 0, value.Length);
		}

		public void Append(char[] value, int offset, int count)
		{
			EnsureBuffer(count);

			for (int i = 0; i < count; i++)
			{
				char c = value[offset + i];

				// If a char above 0xFF is found partway through, the earlier bytes are already
				// stored but the offset is not advanced, so Length leaves out the partial write.
				if (c > 0xff)
					throw new FormatException(SR.GetString("WSE2163"));

				_buffer[_offset + i] = (byte)c;
			}

			_offset += count;
		}

		public void Append(string value)
		{
			Append(value, 0, value.Length);
		}

		public void Append(string value, int offset, int count)
		{
			EnsureBuffer(count);

			for (int i = 0; i < count; i++)
			{
				char c = value[offset + i];

				if (c > 0xff)
					throw new FormatException(SR.GetString("WSE2163"));

				_buffer[_offset + i] = (byte)c;
			}

			_offset += count;
		}

		public void Reset()
		{
			_offset = 0;
		}
	}
}
