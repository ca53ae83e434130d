namespace finacialapp.DTOs;

// nos endpoint aonde getall retornar apenas o essencial. Neste caso apenas a descrição e titulo, melhor para buscas por código e titulo
public record NotaDto(
    Guid Id,
    string Description, 
    string UserNota);
