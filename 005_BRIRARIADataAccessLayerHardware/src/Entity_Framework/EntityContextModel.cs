namespace BRIRARIA.DataAccessLayer.Hardware.Entity_Framework
{
    using System.Data.Objects;
    using System.Data.EntityClient;
    using System.Data.SqlClient;

    /// <summary>
    /// Builds Entity Framework contexts over SqlClient, each bound to the embedded csdl, ssdl and
    /// msl resources of one model; the caller owns the returned context and should dispose it.
    /// </summary>
    public static class EntityContextModel
    {
        /// <summary>
        /// Returns Briraria Server database context with the required connection string.
        /// </summary>
        public static BRIRARIAEntities CreateWinkartModel(string connectionString)
        {
            // The metadata paths must match the embedded resource names exactly, space in "Entity
            // Framework" included, or the context fails when it first loads metadata.
            EntityConnectionStringBuilder entityBuilder = new EntityConnectionStringBuilder();
            entityBuilder.Provider = "System.Data.SqlClient";
            entityBuilder.ProviderConnectionString = connectionString;
            entityBuilder.Metadata = @"res://*/Entity Framework.WinkartDbEntityModel.csdl|res://*/Entity Framework.WinkartDbEntityModel.ssdl|res://*/Entity Framework.WinkartDbEntityModel.msl";

            return new BRIRARIAEntities(new EntityConnection(entityBuilder.ToString()));
        }
        
        /// <summary>
        /// Returns Briraria Service database context with the required connection string.
        /// </summary>
        public static EOSDBEntities CreateBrirariaServiceModel(string connectionString)
        {
            // Same build as the Winkart context, but against the service database model; the
            // provider string is passed through untouched.
            EntityConnectionStringBuilder entityBuilder = new EntityConnectionStringBuilder();
            entityBuilder.Provider = "System.Data.SqlClient";
            entityBuilder.ProviderConnectionString = connectionString;
            entityBuilder.Metadata = @"res://*/Entity Framework.WinServiceDbModel.csdl|res://*/Entity Framework.WinServiceDbModel.ssdl|res://*/Entity Framework.WinServiceDbModel.msl";

            return new EOSDBEntities(new EntityConnection(entityBuilder.ToString()));
        }

        /// <summary>
        /// Returns Briraria Service database context with the required connection string.
        /// </summary>
        public static EOSDBEntities CreateBrirariaServiceModel(string serverName, string userName, string Password)
        {
            // The values are set through a SqlConnectionStringBuilder, which keeps each one a
            // single value; the catalog is always EOSDB.
            EntityConnectionStringBuilder entityBuilder = new EntityConnectionStringBuilder();
            entityBuilder.Provider = "System.Data.SqlClient";
            SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder();
            sqlBuilder.DataSource = serverName ?? string.Empty;
            sqlBuilder.PersistSecurityInfo = true;
            sqlBuilder.UserID = userName ?? string.Empty;
            sqlBuilder.Password = Password ?? string.Empty;
            sqlBuilder.InitialCatalog = "EOSDB";
            entityBuilder.ProviderConnectionString = sqlBuilder.ConnectionString;
            entityBuilder.Metadata = @"res://*/Entity Framework.WinServiceDbModel.csdl|res://*/Entity Framework.WinServiceDbModel.ssdl|res://*/Entity Framework.WinServiceDbModel.msl";

            return new EOSDBEntities(new EntityConnection(entityBuilder.ToString()));
        }
    }
}
