/*
 * Value type of a template field: integer, date, string, date-time or true/false.
 */
using System;

namespace AEDManager
{
    public enum TemplateDataType
    {
        Integer,
        Date,
        String,
        DateTime,
        TrueFalse,
    }
}
