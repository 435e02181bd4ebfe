/*
 * One SpellCheckText row; copied whole for Edit, Undo and bDirty.
 */
using System;

namespace ElreTra
{
    internal struct cSpellCheckTextStruct
    {
        public Guid SpellCheckTextId;
        public Guid SpellCheckId;
        public string CheckText;
    }
}
