/*
 * EF Core context exposing Notas, with default schema dbo and this assembly's entity
 * configurations applied while the model is built.
 */
using finacialapp.Models;
using Microsoft.EntityFrameworkCore;

namespace finacialapp.Persistence;

public class FinancialDbContext(DbContextOptions<FinancialDbContext> options) : DbContext(options)
{
    private const string Schema = "dbo";
    public DbSet<Nota> Notas => Set<Nota>();
    //Configuration 


    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.HasDefaultSchema(Schema);
        // Scanning applies a new IEntityTypeConfiguration class without registering it here.
        modelBuilder.ApplyConfigurationsFromAssembly(typeof(FinancialDbContext).Assembly);
        base.OnModelCreating(modelBuilder);
    }
}
