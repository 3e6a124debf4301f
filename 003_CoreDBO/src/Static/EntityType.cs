/*
 * Bit flags for entity kinds; All is 7, which is 1 | 2 | 4.
 */
using System;
using System.ComponentModel;

namespace Core.DBO.Static
{
    [Flags]
    public enum EntityType
    {
        Product = 1,
        Category = 2,
        ContentPage = 4,
        All = 7
    }
}
