/*
 * Writes ASCII text to a stream and formats numbers in the invariant culture; constructing one
 * also switches the calling thread's culture to invariant.
 */
using System;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Text;

namespace TextureBuilder {

    class EnglishStreamWriter : StreamWriter {

        public EnglishStreamWriter(Stream path) : base(path, Encoding.ASCII) {
           Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        public override IFormatProvider FormatProvider {
           get {
               return CultureInfo.InvariantCulture;
           }
        }
     }
}
