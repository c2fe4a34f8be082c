namespace ConsoleApplication48
{
    class Program
    {
        static void Main(string[] args)
        {
            using (CalnomexAppsContext context = new CalnomexAppsContext())
            {
                var schemaHandler = context.GetSchemaHandler();

                // Generates table definitions for every mapped type and runs them. The context is
                // disposed afterwards.
                string script = schemaHandler.CreateDDLScript();
                schemaHandler.ExecuteDDLScript(script);
            }
        }
    }
}
