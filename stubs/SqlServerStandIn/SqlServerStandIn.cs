// Stand-in do SQL Server: o próprio Program do finacialapp, com o FinancialDbContext em SQLite (um arquivo temporário por instância).
using finacialapp.Persistence;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Hosting;

namespace finacialapp.Stubs;

public class SqlServerStandIn : WebApplicationFactory<Program>
{
    private readonly string databaseFile = Path.Combine(Path.GetTempPath(), $"finacialapp-{Guid.NewGuid():N}.db");

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.ConfigureTestServices(services =>
        {
            services.RemoveAll<DbContextOptions<FinancialDbContext>>();
            services.RemoveAll<IDbContextOptionsConfiguration<FinancialDbContext>>();
            services.AddDbContext<FinancialDbContext>(options => options.UseSqlite($"Data Source={databaseFile}"));
        });
    }

    static void Main()
    {
        Directory.SetCurrentDirectory(AppContext.BaseDirectory);
        using var standIn = new SqlServerStandIn();
        standIn.UseKestrel(5080);
        standIn.StartServer();
        Console.WriteLine("finacialapp (stand-in do SQL Server: SQLite) em http://localhost:5080");
        standIn.Services.GetRequiredService<IHostApplicationLifetime>().ApplicationStopping.WaitHandle.WaitOne();
    }
}
