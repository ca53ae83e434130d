namespace finacialapp.Models;

/// <summary>
/// Instances come only from Create, and fields change only through Update; both run ValidateInputs.
/// </summary>
public sealed class Nota : EntityBase 
{
    //encapsualmento não expoe toda a aplicação  
    //private set = acesso restrito, nota consegue modificar a classe
    public string Description { get; private set; }
    public string UserNota { get; private set; }
    public DateTime DateNota { get; private set; }
    public string StatusNota { get; private set; }

    //uma forma semelhantes de criar as notas com contoladores privados 
    private Nota() //construtor privado, acesso somente por metodos da propria classe 
    {
        // Empty strings keep the non-nullable properties non-null until they are filled.
        Description = string.Empty;
        StatusNota = string.Empty;
        UserNota = string.Empty;
    } 
    
    private Nota(//construtor privado, acesso somente por metodos da propria classe
        string description, 
        string userNota, 
        DateTime dateNota,
        string statusNota)
        
    {
       Description = description;
       UserNota = userNota;
       DateNota = dateNota;
       StatusNota = statusNota;
    }
    
    //Para criar a nota do construtor privado 
    //factory metodo
    public static Nota Create(
        string description, 
        string user, 
        DateTime dateNota,
        string statusNota)
    {
        // Validation runs before construction, so an invalid Nota is never built.
        ValidateInputs(description, statusNota);
        return new Nota(description, user, dateNota, statusNota);
    }
    
    /// <summary>
    /// Replaces every field and then bumps LastModified. A validation failure throws before
    /// anything changes.
    /// </summary>
    public void Update(
        string description,
        string userNota,
        DateTime dateNota,
        string statusNota
       )
    {
        //sempre remeter o validador
        ValidateInputs(description, statusNota);
        
        //fazer o load           
        Description = description;
        // UserNota is not validated here. Only the database column limits it.
        UserNota = userNota;
        DateNota = dateNota;
        StatusNota = statusNota;
        
        //salvando modificação 
        UpdateLastModified();
    }

    /// <summary>
    /// Throws ArgumentException for a null, empty or whitespace-only description or status.
    /// </summary>
    private static void ValidateInputs(string description, string statusNota) 
    {
        if (string.IsNullOrWhiteSpace(description))
            throw new ArgumentException("Title cannot be null or empty.", nameof(description));
        if (string.IsNullOrWhiteSpace(statusNota))
            throw new ArgumentException("Release date cannot be in the future.", nameof(statusNota));
    }
}
