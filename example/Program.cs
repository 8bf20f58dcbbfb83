namespace ZalveVio.Example
{
    ///----------------------------------
    /// Example: writes each argument to the log.
    ///----------------------------------
    class Program
    {
        static void Main(string[] args)
        {
            foreach (string arg in args)
            {
                Logger.Write(arg);
            }
        }
    }
}
