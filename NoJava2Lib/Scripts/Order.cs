/*
 * Holds the target object's name and the fields passed to its TakeOrder, both set once at
 * construction.
 */
namespace NoJava2Lib.Scripts
{
  public class Order
  {
    private string name;
    public string Name { get { return name; } }

    private string[] content;
    public string[] Content { get { return content; } }

    public Order(string name, string[] content) {
      this.name = name;
      this.content = content;
    }
  }
}
