// Namespaces that parts of TellaLin import but that hold no type of this product.
namespace PrilaVia.Model.ProgramResources
{
}
