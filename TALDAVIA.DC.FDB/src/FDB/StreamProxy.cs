using System.IO;

namespace TALDAVIA.DC.FDB
{
	/// <summary>
	/// Passes every call on to an inner stream; closing the proxy closes the inner stream only
	/// when the proxy owns it.
	/// </summary>
	public class StreamProxy : Stream
	{
		private Stream _inner;
		private readonly bool _owns_inner;

		public StreamProxy(Stream aInner, bool aOwnsInner)
		{
			_inner = aInner;
			_owns_inner = aOwnsInner;
		}

		public override bool CanRead
		{
			get { return _inner.CanRead; }
		}

		public override bool CanWrite
		{
			get { return _inner.CanWrite; }
		}

		public override bool CanSeek
		{
			get { return _inner.CanSeek; }
		}

		public override long Length
		{
			get { return _inner.Length; }
		}

		public override long Position
		{
			get { return _inner.Position; }
			set { _inner.Position = value; }
		}

		public override void Flush()
		{
			_inner.Flush();
		}

		public override int Read(byte[] aBuffer, int aOffset, int aCount)
		{
			return _inner.Read(aBuffer, aOffset, aCount);
		}

		public override long Seek(long aOffset, SeekOrigin aOrigin)
		{
			return _inner.Seek(aOffset, aOrigin);
		}

		public override void SetLength(long aValue)
		{
			_inner.SetLength(aValue);
		}

		public override void Write(byte[] aBuffer, int aOffset, int aCount)
		{
			_inner.Write(aBuffer, aOffset, aCount);
		}

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing && _owns_inner && _inner != null)
				_inner.Close();
			_inner = null;
			base.Dispose(aDisposing);
		}
	}
}
