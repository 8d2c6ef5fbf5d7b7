// Stand-in for the Parse SDK's ParseException (sign-in service; not rebuilt).
using System;

namespace Parse
{
    public class ParseException : Exception
    {
        public ParseException(int code, string message) : base(message) { Code = code; }

        public int Code { get; }
    }
}
