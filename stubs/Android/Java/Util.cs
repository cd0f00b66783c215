// Stand-in for Java.Util.UUID (value equality, lower-case text).
using System;

namespace Java.Util
{
    /// <summary>Stand-in: a UUID with value equality.</summary>
    public sealed class UUID : Java.Lang.Object
    {
        private readonly Guid value;

        private UUID(Guid value)
        {
            this.value = value;
        }

        public static UUID FromString(string text) => new UUID(Guid.Parse(text));

        public override string ToString() => this.value.ToString("D");

        public override bool Equals(object obj) => obj is UUID other && other.value == this.value;

        public override int GetHashCode() => this.value.GetHashCode();
    }
}
