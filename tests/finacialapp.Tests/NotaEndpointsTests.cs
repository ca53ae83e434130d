/*
 * Runs the notas HTTP API end to end through a client from the SqlServerStandIn fixture. xUnit
 * builds that fixture once for the class, so every test shares one host and one database file and
 * sees rows left by the other tests. That is why each test puts a fresh Guid in its descriptions
 * and checks with Contains or DoesNotContain rather than exact counts. LastModified skips the API
 * and reads the stored entity straight from the DbContext.
 */
using System.Net;
using System.Net.Http.Json;
using finacialapp.DTOs;
using finacialapp.Persistence;
using finacialapp.Stubs;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace finacialapp.Tests;

/// <summary>
/// Through IClassFixture, xUnit passes in the same SqlServerStandIn for every test in this class,
/// and the client below goes to that host.
/// </summary>
public class NotaEndpointsTests(SqlServerStandIn standIn) : IClassFixture<SqlServerStandIn>
{
    private readonly HttpClient client = standIn.CreateClient();

    /// <summary>
    /// The anonymous object's property names become the JSON field names of the request body. The
    /// date is fixed, and the defaults give user "ana" and status "aberta" unless a test overrides
    /// them.
    /// </summary>
    private static object Nota(string description, string user = "ana", string status = "aberta") =>
        new { description, userNota = user, dateNota = new DateTime(2026, 12, 1), statusNota = status };

    /// <summary>
    /// Fails the calling test unless the POST answers 201. It returns the NotaDto read from the
    /// response body.
    /// </summary>
    private async Task<NotaDto> Create(string description)
    {
        var response = await client.PostAsJsonAsync("/api/notas", Nota(description));
        Assert.Equal(HttpStatusCode.Created, response.StatusCode);
        return (await response.Content.ReadFromJsonAsync<NotaDto>())!;
    }

    /// <summary>
    /// Opens its own scope because the DbContext is resolved from the host's services. AsNoTracking
    /// reads the row as it is stored now, and Single throws if the id is missing.
    /// </summary>
    private DateTime LastModified(Guid id)
    {
        using var scope = standIn.Services.CreateScope();
        return scope.ServiceProvider.GetRequiredService<FinancialDbContext>().Notas.AsNoTracking().Single(n => n.Id == id).LastModified;
    }

    private async Task<List<NotaDto>> All() => (await client.GetFromJsonAsync<List<NotaDto>>("/api/notas"))!;

    [Fact]
    public async Task Raiz_responde_a_saudacao() =>
        Assert.Equal("Aplicação no AR e Atualizada 2.2!", await client.GetStringAsync("/"));

    [Fact]
    public async Task Post_cria_a_nota()
    {
        var response = await client.PostAsJsonAsync("/api/notas", Nota("Conta de luz", "bia"));

        Assert.Equal(HttpStatusCode.Created, response.StatusCode);
        var nota = await response.Content.ReadFromJsonAsync<NotaDto>();
        Assert.Equal($"/api/notas/{nota!.Id}", response.Headers.Location!.OriginalString);
        Assert.Equal(("Conta de luz", "bia"), (nota.Description, nota.UserNota));
    }

    [Fact]
    public async Task Get_lista_as_notas_criadas()
    {
        var a = await Create($"lista {Guid.NewGuid()}");
        var b = await Create($"lista {Guid.NewGuid()}");

        var notas = await All();

        // Assert.Contains compares using NotaDto's own equality, so this passes only if that
        // equality compares values, since the listed items are separate deserialized objects.
        Assert.Contains(a, notas);
        Assert.Contains(b, notas);
    }

    [Fact]
    public async Task Get_por_id_devolve_a_nota()
    {
        var nota = await Create($"busca {Guid.NewGuid()}");

        Assert.Equal(nota, await client.GetFromJsonAsync<NotaDto>($"/api/notas/{nota.Id}"));
    }

    [Fact]
    public async Task Put_atualiza_a_nota()
    {
        var nota = await Create($"antes {Guid.NewGuid()}");
        // The timestamp is captured before the PUT so the update can be shown to move it forward.
        var created = LastModified(nota.Id);

        var response = await client.PutAsJsonAsync($"/api/notas/{nota.Id}", Nota("depois", "carla", "paga"));

        Assert.Equal(HttpStatusCode.NoContent, response.StatusCode);
        Assert.Equal(new NotaDto(nota.Id, "depois", "carla"), await client.GetFromJsonAsync<NotaDto>($"/api/notas/{nota.Id}"));
        // The check is strictly greater, so a PUT that leaves LastModified unchanged fails.
        Assert.True(LastModified(nota.Id) > created);
    }

    [Fact]
    public async Task Delete_remove_a_nota()
    {
        var nota = await Create($"apagar {Guid.NewGuid()}");

        // A successful delete answers 204, and a following GET for that id then gives 404.
        Assert.Equal(HttpStatusCode.NoContent, (await client.DeleteAsync($"/api/notas/{nota.Id}")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"/api/notas/{nota.Id}")).StatusCode);
    }

    [Fact]
    public async Task Documentacao_em_Development()
    {
        // WebApplicationFactory runs the host in the Development environment by default, which is
        // where these OpenAPI, Swagger UI and Scalar pages are expected.
        Assert.Contains("\"/api/notas/{id}\"", await client.GetStringAsync("/openapi/v1.json"));
        Assert.Contains("swagger-ui", await client.GetStringAsync("/swagger/index.html"));
        Assert.Contains("Scalar API Reference", await client.GetStringAsync("/scalar/"));
    }

    [Fact]
    public async Task Post_recusa_descricao_em_branco_e_status_vazio()
    {
        var description = $"invalida {Guid.NewGuid()}";

        Assert.False((await client.PostAsJsonAsync("/api/notas", Nota(" "))).IsSuccessStatusCode);
        Assert.False((await client.PostAsJsonAsync("/api/notas", Nota(description, status: ""))).IsSuccessStatusCode);
        // Confirms that neither rejected POST stored a row: no blank description and none with the
        // unique text.
        Assert.DoesNotContain(await All(), n => n.Description.Trim() == "" || n.Description == description);
    }

    [Fact]
    public async Task Put_recusa_descricao_em_branco_e_status_vazio()
    {
        var nota = await Create($"fica {Guid.NewGuid()}");

        Assert.False((await client.PutAsJsonAsync($"/api/notas/{nota.Id}", Nota(""))).IsSuccessStatusCode);
        Assert.False((await client.PutAsJsonAsync($"/api/notas/{nota.Id}", Nota("outra", status: ""))).IsSuccessStatusCode);
        // After both rejected PUTs, the stored nota must still equal the DTO returned at creation.
        Assert.Equal(nota, await client.GetFromJsonAsync<NotaDto>($"/api/notas/{nota.Id}"));
    }

    [Fact]
    public async Task Get_de_id_desconhecido_e_404_com_mensagem()
    {
        // A new Guid matches no stored nota, so the lookup is expected to miss.
        var id = Guid.NewGuid();

        var response = await client.GetAsync($"/api/notas/{id}");

        Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
        Assert.Contains($"nota with ID {id} not found.", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Put_e_Delete_de_id_desconhecido_nao_mexem_nas_outras()
    {
        var nota = await Create($"outra {Guid.NewGuid()}");
        var id = Guid.NewGuid();

        Assert.False((await client.PutAsJsonAsync($"/api/notas/{id}", Nota("nova"))).IsSuccessStatusCode);
        // A DELETE for an id that does not exist still answers 204, while the PUT to that id above
        // must fail.
        Assert.Equal(HttpStatusCode.NoContent, (await client.DeleteAsync($"/api/notas/{id}")).StatusCode);
        var notas = await All();
        Assert.DoesNotContain(notas, n => n.Id == id);
        Assert.Contains(nota, notas);
    }

    [Fact]
    public async Task Id_que_nao_e_Guid_e_400() =>
        Assert.Equal(HttpStatusCode.BadRequest, (await client.GetAsync("/api/notas/abc")).StatusCode);
}
