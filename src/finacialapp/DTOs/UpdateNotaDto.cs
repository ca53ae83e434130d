/*
 * Request body for a PUT; all four fields replace the stored note's values.
 */
namespace finacialapp.DTOs;

public record UpdateNotaDto(
    string Description,
    string UserNota, 
    DateTime DateNota, 
    string StatusNota);
