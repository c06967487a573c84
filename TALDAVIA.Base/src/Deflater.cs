/*
 * Compresses and decompresses data in the raw DEFLATE format by sending bytes through a
 * System.IO.Compression.DeflateStream. The stream overloads wrap the caller's streams and pass the
 * byte copying to Copy. The file overloads open both files and hand them to the stream overloads.
 * Streams passed in by the caller are left open.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace TALDAVIA.Base
{
   public class Deflater
   {
      public static void Compress(Stream source, Stream destination)
      {
         if (source == null)
         {
            throw new ArgumentNullException("source");
         }

         if (destination == null)
         {
            throw new ArgumentNullException("destination");
         }

         // leaveOpen is true, so disposing the DeflateStream writes the final compressed block
         // without closing destination. The output is complete only after this using block ends,
         // and destination is left positioned after it.
         using (DeflateStream deflate = new DeflateStream(destination, CompressionMode.Compress, true))
         {
            Copy(source, deflate);
         }
      }

      public static void Compress(string sourceFile, string destinationFile)
      {
         if (sourceFile == null)
         {
            throw new ArgumentNullException("sourceFile");
         }

         if (destinationFile == null)
         {
            throw new ArgumentNullException("destinationFile");
         }

         // The source opens read-only and others may still read it; the destination is created or
         // truncated and locked until compression ends.
         using (FileStream rstream = new FileStream(sourceFile, FileMode.Open, FileAccess.Read, FileShare.Read))
         {
            using (FileStream wstream = new FileStream(destinationFile, FileMode.Create, FileAccess.Write, FileShare.None))
            {
               Compress(rstream, wstream);
            }
         }
      }

      public static void Decompress(Stream source, Stream destination)
      {
         if (source == null)
         {
            throw new ArgumentNullException("source");
         }

         if (destination == null)
         {
            throw new ArgumentNullException("destination");
         }

         // Compressed bytes are read from source's current position, and leaveOpen keeps source
         // open after the inflater is disposed.
         using (DeflateStream inflate = new DeflateStream(source, CompressionMode.Decompress, true))
         {
            Copy(inflate, destination);
         }
      }

      public static void Decompress(string sourceFile, string destinationFile)
      {
         if (sourceFile == null)
         {
            throw new ArgumentNullException("sourceFile");
         }

         if (destinationFile == null)
         {
            throw new ArgumentNullException("destinationFile");
         }

         using (FileStream rstream = new FileStream(sourceFile, FileMode.Open, FileAccess.Read, FileShare.Read))
         {
            using (FileStream wstream = new FileStream(destinationFile, FileMode.Create, FileAccess.Write, FileShare.None))
            {
               Decompress(rstream, wstream);
            }
         }
      }

      public static void Copy(Stream source, Stream destination)
      {
         if (source == null)
         {
            throw new ArgumentNullException("source");
         }

         if (destination == null)
         {
            throw new ArgumentNullException("destination");
         }

         // Read may return fewer bytes than asked, so only the count actually read is written; the
         // loop ends when Read returns 0 at end of stream. Neither stream is flushed, rewound or
         // closed here.
         byte[] buffer = new byte[4096];
         int read;
         while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
         {
            destination.Write(buffer, 0, read);
         }
      }
   }
}
