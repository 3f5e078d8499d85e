// Stand-in for the BelveNex host program: the exceptions a plug-in declares and throws.
using System;

namespace BelveNex.Plugins
{
    /// <summary>Base of every error a step reports, with its numeric code.</summary>
    public class BelveNexException : Exception
    {
        public BelveNexException(int code, string message) : base(message) { Code = code; }

        /// <summary>The error number shown to the user.</summary>
        public int Code { get; }
    }

    /// <summary>An error of an activity, with the plug-in's code (an enum or a number).</summary>
    public class ActivityException : BelveNexException
    {
        public ActivityException(Enum code, string message) : base(Convert.ToInt32(code), message) { }
    }

    /// <summary>A step lacks a value it cannot run without.</summary>
    public class MissingRequiredParameterException : BelveNexException
    {
        public MissingRequiredParameterException(string parameter) : base(1001, "Required parameter " + parameter + " is missing.") { Parameter = parameter; }

        public string Parameter { get; }
    }

    /// <summary>The step's action or activity is not supported here.</summary>
    public class ActionNotSupportedException : BelveNexException
    {
        public ActionNotSupportedException() : base(1002, "The action is not supported.") { }
    }

    /// <summary>A step names a variable that does not exist.</summary>
    public class VariableNotFoundException : BelveNexException
    {
        public VariableNotFoundException() : base(1003, "The variable was not found.") { }
    }

    /// <summary>A variable could not be given the step's result.</summary>
    public class VariableUpdateException : BelveNexException
    {
        public VariableUpdateException() : base(1004, "The variable could not be updated.") { }
    }
}
