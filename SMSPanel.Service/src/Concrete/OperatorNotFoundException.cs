/*
 * Empty Exception subclass with only the implicit parameterless constructor, so no message.
 */
using System;

namespace SMSPanel.Service.Concrete
{
    public class OperatorNotFoundException : Exception
    {
       
    }
}
