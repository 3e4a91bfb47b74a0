namespace ZalleVik
{
    /// <summary>
    /// Arguments handed to a form when it is pushed: up to four values, and for a table form the
    /// name of the child to set up with its own parameter.
    /// </summary>
    public class FormParamter
    {
        public object mArg0;
        public object mArg1;
        public object mArg2;
        public object mArg3;
        public string mSubFormName;
        public FormParamter mSubFormParamter;

        public FormParamter(params object[] args)
        {
            if (args == null)
            {
                return;
            }
            if (args.Length > 0) mArg0 = args[0];
            if (args.Length > 1) mArg1 = args[1];
            if (args.Length > 2) mArg2 = args[2];
            if (args.Length > 3) mArg3 = args[3];
        }
    }
}
