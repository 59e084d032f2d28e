/*
 * Holds one gender name as a settable string, which the parameterless constructor leaves null.
 */
namespace App2
{
    public class Gender
    {
        public string gendername { get; set; }

        public Gender()
        {

        }
    }
}
