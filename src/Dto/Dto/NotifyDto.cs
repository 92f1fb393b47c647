/*
 * Empty data class with only a parameterless constructor and no state.
 */
namespace Dto.Dto
{
    public class NotifyDto
    {
        public NotifyDto()
        {

        }
    }
}
