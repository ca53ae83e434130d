/*
 * Implements the note operations over FinancialDbContext and maps Nota entities to NotaDto (id,
 * description, user). Writes go through Nota.Create and Nota.Update, so their validation runs
 * before SaveChangesAsync. Reads use AsNoTracking because nothing is saved afterwards.
 */
using finacialapp.DTOs;
using finacialapp.Models;
using finacialapp.Persistence;
using Microsoft.EntityFrameworkCore;

namespace finacialapp.Services;

public class NotaService(FinancialDbContext dbContext, ILogger<NotaService> logger) : INotaService
{
    public async Task<NotaDto> CreateNotaAsync(CreateNotaDto command)
    {
        var nota = Nota.Create(command.Description, command.UserNota, command.DateNota, command.StatusNota);
        await dbContext.Notas.AddAsync(nota);
        await dbContext.SaveChangesAsync();
        // The Id comes from EntityBase's Guid.NewGuid initializer, so it is known before and after
        // saving.
        return new NotaDto(nota.Id, nota.Description, nota.UserNota); //mapeto de nota para notadto  
    }
    
    public async Task DeleteNotaAsync(Guid id)
    {
        // FindAsync checks entities already tracked by this context before it queries the
        // database.
        var nota = await dbContext.Notas.FindAsync(id);
        // A missing id is ignored, so the DELETE endpoint returns 204 either way.
        if (nota is not null) //verifica se existe o id 
        {
            dbContext.Notas.Remove(nota);
            await dbContext.SaveChangesAsync();    
        }
    }

    
    public async Task<IEnumerable<NotaDto>> GetAllNotasAsync()
    {
        //precisa adicionar a package microsoft.entitykframeworkcore
        return await dbContext.Notas
            .AsNoTracking()
            .Select(nota => new NotaDto(nota.Id, nota.Description, nota.UserNota))
            .ToListAsync(); //com tolist vira lista oque é tolart na api .ToList
    }

    public async Task<NotaDto?> GetNotaByIdAsync(Guid id)
    {
        var nota = await dbContext.Notas
            .AsNoTracking()
            .FirstOrDefaultAsync(m => m.Id == id);

        // A null result lets the endpoint answer 404.
        return nota is null ? null : new NotaDto(nota.Id, nota.Description, nota.UserNota);
    }

    public async Task UpdateNotaAsync(Guid id, UpdateNotaDto command)
    {
        // An unknown id throws ArgumentNullException, with the id text as its parameter name.
        var nota = await dbContext.Notas.FindAsync(id) ?? throw new ArgumentNullException($"{id}");
        
        //update tem que verificar novamente as validações.
        nota.Update(command.Description, command.UserNota, command.DateNota, command.StatusNota);
        // The entity is tracked, so only its changed columns are written, including LastModified.
        await dbContext.SaveChangesAsync();
    }
}
