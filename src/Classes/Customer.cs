/*
 * Plain customer record whose four properties are set by the constructor, though each setter stays
 * public and can be changed later.
 */
namespace JTemplateTest.Classes
{
    public class Customer
    {
        public int ID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }

        public Customer(int id, string firstName, string lastName, string email)
        {
            ID = id;
            FirstName = firstName;
            LastName = lastName;
            Email = email;
        }
    }        
}
