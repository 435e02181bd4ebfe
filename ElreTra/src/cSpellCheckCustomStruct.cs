/*
 * Value type for one custom text entry: Guid key, user name, timestamp, flag.
 */
using System;

namespace ElreTra
{
    internal struct cSpellCheckCustomStruct
    {
        public Guid SpellCheckCustomId;
        public string CustomText;
        public string Username;
        public DateTime CreateTs;
        public string Exclude;
    }
}
