/*
 * Entity Framework Core context that exposes the eight domain tables as sets and connects to
 * PostgreSQL through Npgsql.
 */
using System.Configuration;
using Microsoft.EntityFrameworkCore;
using ProjectManageApp.Domain;

namespace ProjectManageApp.Data
{
    public class ProjectManageEntities : DbContext
    {
        public DbSet<tBaseOperator> tBaseOperator { get; set; }
        public DbSet<tBaseDepartment> tBaseDepartment { get; set; }
        public DbSet<tBaseDepartmentSub> tBaseDepartmentSub { get; set; }
        public DbSet<tBaseEmployee> tBaseEmployee { get; set; }
        public DbSet<tWorkOrder> tWorkOrder { get; set; }
        public DbSet<tWorkOrderDetail> tWorkOrderDetail { get; set; }
        public DbSet<tWorkLog> tWorkLog { get; set; }
        public DbSet<tWorkLogDetail> tWorkLogDetail { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Reads the connection string named ProjectManage from the application configuration
            // each time a context is configured; if that entry is missing, the indexer returns
            // null and this line throws.
            optionsBuilder.UseNpgsql(ConfigurationManager.ConnectionStrings["ProjectManage"].ConnectionString);
        }
    }
}
