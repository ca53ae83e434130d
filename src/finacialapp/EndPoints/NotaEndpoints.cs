using finacialapp.DTOs;
using finacialapp.Services;

namespace finacialapp.EndPoints; // space indicando os endpoints 

//criar metodo que está sendo chamado no endpoint app.MapNotaEndPoints()

public static class NotaEndpoints
{
    /// <summary>
    /// Extension method that Program calls as app.MapNotaEndpoints().
    /// </summary>
    public static void MapNotaEndpoints(this IEndpointRouteBuilder routes)
    {
        var group = routes.MapGroup("/api/notas").WithTags("Notas");

        group.MapPost("/", async (INotaService service, CreateNotaDto command) => 
        {
            var nota = await service.CreateNotaAsync(command);
            // The Location header points at the GET /{id} route for the new nota.
            return TypedResults.Created($"/api/notas/{nota.Id}", nota);
        });
        
        group.MapGet("/", async (INotaService service) =>
        {
            var notas = await service.GetAllNotasAsync(); //bodny ok
            return TypedResults.Ok(notas);
        });
        //Err pode não encontrar a lista logo é mais util usar ok
        
        group.MapGet("/{id}", async  (INotaService service, Guid id) =>
        {
            var nota = await service.GetNotaByIdAsync(id);
           // The cast gives both branches a common type; Ok<T> and NotFound<T> are different
           // types.
           return nota is not null 
               ? (IResult)TypedResults.Ok(nota) 
               : TypedResults.NotFound(new { Mensagem = $"nota with ID {id} not found."});
        });
        
        group.MapPut("/{id}", async (
            INotaService service, 
            Guid id, 
            UpdateNotaDto command) =>
             {
                 // An unknown id throws from the service instead of returning 404.
                 await service.UpdateNotaAsync(id, command);
                 return TypedResults.NoContent();// Utilizado para operações que 
                 // executam com sucesso, mas não retornam nenhum conteúdo.

             });
        
        group.MapDelete("/{id}", async (INotaService service, Guid id) =>
                {
                    // Deleting an unknown id does nothing, so this still answers 204.
                    await service.DeleteNotaAsync(id);
                    return TypedResults.NoContent();// Utilizado para operações que 
                                                    // executam com sucesso, mas não retornam nenhum conteúdo.
                });
    }
}
