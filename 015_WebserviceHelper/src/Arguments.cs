/*
 * A value type holding one private object field named Value.
 */
using System;

namespace WebserviceHelper
{
    struct Arguments
    {
        Object Value;
    }
}
