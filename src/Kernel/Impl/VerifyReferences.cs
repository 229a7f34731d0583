/*
 * Provides seven resolvers that only verify references and never change the model. Each one copies
 * the id of a data source, connection, theme, object style, style, frame or resource when it is
 * constructed. Its ResolveReference later asks the holder for an object with that id and reports a
 * missing one through AdhocError.Throw. Serializers queue them in verifyReferences while writing,
 * as the Oracle data source serializer does for its connection. Running the list against a filled
 * P5AdhocReferencesHolder confirms that every written id names an object that was registered.
 */
using System;
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class VerifyDataSourceRef : IAdhocReferenceResolver
    {
        private string dataSourceId;

        public VerifyDataSourceRef(P5AdhocDataSource dataSource)
        {
            // Only the id is kept, so a later change to the data source's id is not seen. The
            // constructor needs a non-null data source.
            dataSourceId = dataSource.GetId();
        }

        public void ResolveReference(IAdhocReferencesHolder referencesHolder)
        {
            // The lookup is by id only. The kind of data source is not checked.
            if (referencesHolder.FindDataSource(dataSourceId) == null)
                AdhocError.Throw("Data source not found. Id=", dataSourceId);
        }
    }

    public sealed class VerifyConnectionRef : IAdhocReferenceResolver
    {
        private string connectionId;

        public VerifyConnectionRef(P5AdhocConnection connection)
        {
            // The id is taken at construction time, while the connection is being written.
            connectionId = connection.GetId();
        }

        public void ResolveReference(IAdhocReferencesHolder referencesHolder)
        {
            // Any connection type with this id passes.
            if (referencesHolder.FindConnection(connectionId) == null)
                AdhocError.Throw("Connection not found. Id=", connectionId);
        }
    }

    public sealed class VerifyThemeRef : IAdhocReferenceResolver
    {
        private string themeId;

        public VerifyThemeRef(AdhocTheme theme)
        {
            // Only the id is copied. Themes register through AddTheme or AddAdhocReport.
            themeId = theme.GetId();
        }

        public void ResolveReference(IAdhocReferencesHolder referencesHolder)
        {
            // This succeeds only if the theme was added to the holder.
            if (referencesHolder.FindTheme(themeId) == null)
                AdhocError.Throw("Theme not found. Id=", themeId);
        }
    }

    public sealed class VerifyObjectStyleRef : IAdhocReferenceResolver
    {
        private string objectStyleId;

        public VerifyObjectStyleRef(P5AdhocObjectStyle objectStyle)
        {
            objectStyleId = objectStyle.GetId();
        }

        public void ResolveReference(IAdhocReferencesHolder referencesHolder)
        {
            // The holder registers object styles flat, so those nested in any theme's styles are
            // found.
            if (referencesHolder.FindObjectStyle(objectStyleId) == null)
                AdhocError.Throw("Object style not found. Id=", objectStyleId);
        }
    }

    public sealed class VerifyStyleRef : IAdhocReferenceResolver
    {
        private string styleId;

        public VerifyStyleRef(P5AdhocStyle style)
        {
            styleId = style.GetId();
        }

        public void ResolveReference(IAdhocReferencesHolder referenceHolder)
        {
            // Styles are found by id across all themes added to the holder.
            if (referenceHolder.FindStyle(styleId) == null)
                AdhocError.Throw("Style not found. Id=", styleId);
        }
    }

    public sealed class VerifyFrameRef : IAdhocReferenceResolver
    {
        private string frameId;

        public VerifyFrameRef(P5AdhocFrame frame)
        {
            frameId = frame.GetId();
        }

        public void ResolveReference(IAdhocReferencesHolder referenceHolder)
        {
            // Frames are registered by the visitor walk of each view in AddAdhocReport.
            if (referenceHolder.FindFrame(frameId) == null)
                AdhocError.Throw("Can not resolve reference to frame. Id=", frameId);
        }
    }
    
    public sealed class VerifyResourceRef : IAdhocReferenceResolver
    {
    	private string resourceId;
    	
    	public VerifyResourceRef(AdhocResource resource)
    	{
    		this.resourceId = resource.GetId();
    	}
    	
    	public void ResolveReference(IAdhocReferencesHolder referenceHolder)
    	{
    		// FindResource(string) searches only resources that reports held when they were added.
    		// Resources loaded later by file URI are not in that collection.
    		if (referenceHolder.FindResource(resourceId) == null)
    			AdhocError.Throw("Can not find resource:", resourceId);
    	}
    }
}
