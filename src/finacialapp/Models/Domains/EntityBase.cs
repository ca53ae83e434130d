/*
 * Base entity that gives each instance a new Guid and local-time creation and modification stamps.
 */
namespace finacialapp.Models;

public abstract class EntityBase
{
    public Guid Id { get; private init; } = Guid.NewGuid();     

    public DateTime Created { get; private set; } = DateTime.Now;
    
    public DateTime LastModified { get; private set; } = DateTime.Now;
    
    public void UpdateLastModified() => LastModified = DateTime.Now; //atualiza data da modificação
}
