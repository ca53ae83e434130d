/*
 * Builds and runs the web host. It registers controllers, OpenAPI, a SQL Server FinancialDbContext
 * and the note service, then creates the database schema at startup. After that it maps a root
 * text endpoint, development-only API docs and the /api/notas endpoints.
 */
using finacialapp.EndPoints;
using Microsoft.EntityFrameworkCore;
using Scalar.AspNetCore;

public class Program
{
    static void Main(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);

        // Add services to the container.
        builder.Services.Configure<RouteHandlerOptions>(options =>
        {
            // Binding failures, such as a malformed JSON body or a non-Guid id, throw an exception
            // instead of quietly writing a 400 response.
            options.ThrowOnBadRequest = true;
        });

        builder.Services.AddControllers();

        builder.Services.AddOpenApi();

        builder.Services.AddDbContext<finacialapp.Persistence.FinancialDbContext>(options =>
        {
            // Read from the ConnectionStrings:MSQLServerConnection configuration entry.
            var connectionString = builder.Configuration.GetConnectionString("MSQLServerConnection");
            options.UseSqlServer(connectionString);
        });
         
        //adicionar serviços 
        builder.Services.AddTransient<finacialapp.Services.INotaService, finacialapp.Services.NotaService>();
        
        // The schema step below needs its own scope because AddDbContext registers the context as
        // scoped.
        var app = builder.Build();

        //cria a tabela NOTASFIN a partir do modelo, se ainda não existir
        using (var scope = app.Services.CreateScope())
            scope.ServiceProvider.GetRequiredService<finacialapp.Persistence.FinancialDbContext>().Database.EnsureCreated();

        app.MapGet("/", () => "Aplicação no AR e Atualizada 2.2!")
           .Produces(StatusCodes.Status200OK, typeof(string));

        // Configure the HTTP request pipeline.
        if (app.Environment.IsDevelopment())
        {
            app.MapOpenApi("/openapi/{documentName}.json");
            app.UseSwaggerUI(options =>
            {
                options.SwaggerEndpoint("/openapi/v1.json", "Swagger and Scalar Example");
            });
            
            app.MapScalarApiReference(options =>
            {
                options.Servers = new List<ScalarServer>();
            });
        }

        app.MapNotaEndpoints();
        
        // This middleware still runs before the matched endpoint, because WebApplication adds
        // endpoint execution at the end of the pipeline.
        app.UseHttpsRedirection();

        app.UseAuthorization();

        app.MapControllers();

        app.Run();
    }
}
