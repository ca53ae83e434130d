/*
 * Request body for creating a note; NotaService passes each field to Nota.Create.
 */
namespace finacialapp.DTOs;

public record CreateNotaDto(
    string Description,
    string UserNota, 
    DateTime DateNota, 
    string StatusNota);
