/*
 * Writes a zip archive at best compression with Zip64 on, and each entry can be Blowfish-encrypted
 * with a key made from the password's ASCII bytes. Callers ask CreateSubStream for one entry at a
 * time. The SubStream opens the zip entry, sends writes through an optional cipher stream into the
 * shared ZipOutputStream and counts bytes. On disposal it closes the cipher chain and then the
 * entry. Disposing the OutputStream closes the archive.
 */
using System.Text;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.IO;
using Org.BouncyCastle.Crypto.Paddings;

namespace TALDAVIA.DC.FDB
{
	public class OutputStream : Stream
	{
		/// <summary>
		/// Each instance owns one zip entry from construction to disposal. It should be disposed
		/// before the next one is created, because its disposal closes whatever entry is current.
		/// </summary>
		public class SubStream : Stream
		{
			private Stream _stream;
			private OutputStream _parent;
			private long _bytes_read;
			/// <summary>
			/// Counts the bytes handed to Write before encryption and compression, so it is the
			/// plain size of the entry content.
			/// </summary>
			private long _bytes_written;

			public override bool CanRead
			{
				get { return _stream.CanRead; }
			}

			public override bool CanWrite
			{
				get { return _stream.CanWrite; }
			}

			public override bool CanSeek
			{
				get { return _stream.CanSeek; }
			}

			public override long Length
			{
				get { return _stream.Length; }
			}

			public override long Position
			{
				get { return _stream.Position; }
				set { _stream.Position = value; }
			}

			public long BytesRead
			{
				get { return _bytes_read; }
			}

			public long BytesWritten
			{
				get { return _bytes_written; }
			}

		  public string Name
		  {
		    get { return _name; }
		  }
		  private string _name = string.Empty;

			public SubStream(OutputStream aParent, string aName, IBufferedCipher aCipher)
			{
			  _name = aName;
				_parent = aParent;
				_parent._stream.PutNextEntry(new ZipEntry(aName));
				// Writes pass through the cipher stream when a cipher is given, then through
				// StreamProxy, then into the current zip entry.
				_stream = new StreamProxy(_parent._stream, false);
				if (aCipher != null)
				{
					_stream = new CipherStream(_stream, null, aCipher);
				}
			}

			public override void Flush()
			{
				_stream.Flush();
			}

			public override int Read(byte[] aBuffer, int aOffset, int aCount)
			{
				int count = _stream.Read(aBuffer, aOffset, aCount);
				_bytes_read += count;
				return count;
			}

			public override long Seek(long aOffset, SeekOrigin aOrigin)
			{
				return _stream.Seek(aOffset, aOrigin);
			}

			public override void SetLength(long aValue)
			{
				_stream.SetLength(aValue);
			}

			public override void Write(byte[] aBuffer, int aOffset, int aCount)
			{
				_stream.Write(aBuffer, aOffset, aCount);
				_bytes_written += aCount;
			}

			protected override void Dispose(bool aDisposing)
			{
				if (aDisposing && _stream != null)
				{
					_stream.Close();
					// The chain is closed first so the cipher stream can write its final padded
					// block into the entry before CloseEntry ends it.
					_parent._stream.CloseEntry();
				}
				_name = string.Empty;
				_stream = null;
				_parent = null;
				base.Dispose(aDisposing);
			}
		}

		private ZipOutputStream _stream;
		private readonly byte[] _cipher_key;
		/// <summary>
		/// One cipher is shared by every encrypted entry. CreateSubStream re-initialises it for
		/// each entry, which resets its state.
		/// </summary>
		private readonly IBufferedCipher _cipher;

		public OutputStream(string aFileName)
			: this(aFileName, "DEFAULT_PASSWORD_PLACEHOLDER")
		{
		}

		public OutputStream(string aFileName, string aPassWord)
			: this(new FileStream(aFileName, FileMode.Create, FileAccess.Write), aPassWord)
		{
		}

		public OutputStream(Stream aStream, string aPassWord)
		{
			if (aPassWord == null)
			{
				aPassWord = string.Empty;
			}

			_stream = new ZipOutputStream(aStream);
			_stream.SetLevel(Deflater.BEST_COMPRESSION);
			_stream.UseZip64 = UseZip64.On;
			// Blowfish with zero-byte padding, so the last block of each encrypted entry is filled
			// out with zero bytes.
			_cipher = new PaddedBufferedBlockCipher(new BlowfishEngine(), new ZeroBytePadding());
			_cipher_key = Encoding.ASCII.GetBytes(aPassWord);
		}

		public SubStream CreateSubStream(string aName, bool aEncrypt)
		{
			if (aEncrypt)
				_cipher.Init(true, new KeyParameter(_cipher_key));
			return new SubStream(this, aName, aEncrypt ? _cipher : null);
		}

		public override void Flush()
		{
			_stream.Flush();
		}

		public override int Read(byte[] aBuffer, int aOffset, int aCount)
		{
			return _stream.Read(aBuffer, aOffset, aCount);
		}

		public override long Seek(long aOffset, SeekOrigin aOrigin)
		{
			return _stream.Seek(aOffset, aOrigin);
		}

		public override void SetLength(long aValue)
		{
			_stream.SetLength(aValue);
		}

		/// <summary>
		/// Writing here bypasses any cipher and goes straight into the current zip entry.
		/// </summary>
		public override void Write(byte[] aBuffer, int aOffset, int aCount)
		{
			_stream.Write(aBuffer, aOffset, aCount);
		}

		public override bool CanRead
		{
			get { return _stream.CanRead; }
		}

		public override bool CanWrite
		{
			get { return _stream.CanWrite; }
		}

		public override bool CanSeek
		{
			get { return _stream.CanSeek; }
		}

		public override long Length
		{
			get { return _stream.Length; }
		}

		public override long Position
		{
			get { return _stream.Position; }
			set { _stream.Position = value; }
		}

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing && _stream != null)
				_stream.Close();
			_stream = null;
			base.Dispose(aDisposing);
		}
	}
}
