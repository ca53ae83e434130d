using finacialapp.DTOs;

namespace finacialapp.Services; //pasta services sempre acompanhando o projeto 

public interface INotaService
{
    Task<NotaDto> CreateNotaAsync(CreateNotaDto command);

    /// <summary>
    /// Returns null when no nota has the id, and the endpoint turns that into 404.
    /// </summary>
    Task<NotaDto?> GetNotaByIdAsync(Guid id);

    Task<IEnumerable<NotaDto>> GetAllNotasAsync();

    /// <summary>
    /// Throws when the id does not exist.
    /// </summary>
    Task UpdateNotaAsync(Guid id, UpdateNotaDto command); // passar nota inteiro a descrição do dto 

    /// <summary>
    /// Does nothing when the id does not exist.
    /// </summary>
    Task DeleteNotaAsync(Guid id);// passar o id par criar ( update e delete)

    

    
    //Um pouco de nomeclatura aqui
    /*
     *Todas essas interfaces e metodos precisan ser registrado no serviço
     *como ? Transient para os bancos de dados 
     *Transient - A cada inject o serviço é criado separadamente.
     *Singleton - Uma instancia de serviço é criado por container e compartilhada entre todas as injeções.
     *Scoped - Instancia de serviço é compartilhada dentro do mesmo escopo(Mediante requisição)
     */
}
