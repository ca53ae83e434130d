/*
 * Maps Nota to the NOTASFIN table through EF Core's fluent API, and FinancialDbContext picks it up
 * by scanning its assembly. Description is capped at 200 characters and UserNota at 50, every
 * mapped property is required, and Description gets a non-unique index.
 */
using finacialapp.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace finacialapp.Persistence.Configurations;

public class NotaConfiguration : IEntityTypeConfiguration<Nota>
{
    public void Configure(EntityTypeBuilder<Nota> builder)
    {
        // Only the table name is set here; the schema comes from the context's default.
        builder.ToTable("NOTASFIN");
        //Esper a chave
        builder.HasKey(m => m.Id);
        // Description Propriedade
        builder.Property(m => m.Description).IsRequired().HasMaxLength(200);
        // User
        builder.Property(m => m.UserNota).IsRequired().HasMaxLength(50);
        // Datanota
        builder.Property(m => m.DateNota).IsRequired();
        //StatusNota
        builder.Property(m => m.StatusNota).IsRequired();
        // Created
        builder.Property(m => m.Created).IsRequired().ValueGeneratedOnAdd();
         // LastModified
         builder.Property(m => m.LastModified).IsRequired();
         //Index Description
        builder.HasIndex(m => m.Description);
    }
}
