/*
 * Plain value type with one spell-check record's fields: Guid and integer identifiers, entity and
 * field names, maximum length, timestamps, status text and a highlight count.
 */
using System;

namespace ElreTra
{
    internal struct cSpellCheckStruct
    {
        public Guid SpellCheckId;
        public int IntId;
        public Guid GuidId;
        public string EntityName;
        public string FieldName;
        public int MaxLength;
        public string EditDescription;
        public DateTime StartTs;
        public string UserName;
        public string Status;
        public DateTime StatusTs;
        public int HighlightCount;
    }
}
