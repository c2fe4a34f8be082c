namespace ConsoleApplication48
{
    class Program
    {
        static void Main(string[] args)
        {
            using (CalnomexAppsContext context = new CalnomexAppsContext())
            {
                var schemaHandler = context.GetSchemaHandler();

                // Generates the table definitions of the mapped types that the database lacks and
                // runs them, so a later run leaves an existing schema alone. The context is disposed
                // afterwards.
                string script = schemaHandler.CreateUpdateDDLScript(null);
                if (!string.IsNullOrEmpty(script))
                    schemaHandler.ExecuteDDLScript(script);
            }
        }
    }
}
