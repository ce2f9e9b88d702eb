/*
 * Lists the kinds of objects that security applies to, with None at zero and the rest counting up
 * from one.
 */
using System;
using System.Collections.Generic;

namespace Sage.MINOVIO.DMBusiness
{
    public enum SecurableObjectType
    {
        None = 0,
        Batch,
        Document,
        Index,
        Inbox,
        Recipient,
        Queue,
        StickyNote,
        DocumentType
    }
}
