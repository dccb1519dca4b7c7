/*
 * Declares an argument-free delegate type for shader property notifications.
 */
namespace MapEditor
{
    public delegate void ShaderPropertiesEventHandler();
}
