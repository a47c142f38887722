// Stand-in for the SimpleJSON library: src/GARRITIX/Old/ShaderProperties.cs imports the namespace
// and calls nothing from it, so the namespace alone is here.
namespace SimpleJSON
{
}
