/*
 * Collects every object of the loaded reports into one collection per kind, so that reference
 * resolvers can find connections, data sources, themes, styles, frames, visual items and resources
 * by id. AddAdhocReport walks a report's data sources, themes with their nested styles and object
 * styles, its views through VisualItemVisitor, and its resources. ResolveReferences then hands
 * this holder to each resolver, so it sees only what was added before the call. FindResource by
 * URI also loads file resources on demand, caches them by lowercased path and appends them to the
 * first added report.
 */
using Dorlalix.P5.Adhoc.Kernel.Intf;
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;
using System.Collections.Generic;
using System.IO;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class P5AdhocReferencesHolder : IAdhocReferencesHolder
    {
    	/// <summary>
    	/// Set only by the two-argument AddAdhocReport and kept from the last such call. While it
    	/// is null, file URIs are used exactly as written.
    	/// </summary>
    	private string reportPath;
        private P5AdhocCollection<P5AdhocDataSource> dataSources = new P5AdhocCollection<P5AdhocDataSource>();
        private P5AdhocCollection<P5AdhocConnection> connections = new P5AdhocCollection<P5AdhocConnection>();
        private P5AdhocCollection<AdhocTheme> themes = new P5AdhocCollection<AdhocTheme>();
        private P5AdhocCollection<P5AdhocStyle> styles = new P5AdhocCollection<P5AdhocStyle>();
        private P5AdhocCollection<P5AdhocObjectStyle> objectStyles = new P5AdhocCollection<P5AdhocObjectStyle>();
        private P5AdhocCollection<P5AdhocFrame> frames = new P5AdhocCollection<P5AdhocFrame>();
        private P5AdhocCollection<P5AdhocVisualItem> visualItems = new P5AdhocCollection<P5AdhocVisualItem>();
        private P5AdhocCollection<AdhocResource> resources = new P5AdhocCollection<AdhocResource>();
        /// <summary>
        /// Caches resources loaded from files, keyed by the lowercased full file name. Two URIs
        /// that differ only in case share one resource, for example IMG.png and img.png beside the
        /// same report.
        /// </summary>
        private Dictionary<string, AdhocResource> name2resource = new Dictionary<string, AdhocResource>();
        /// <summary>
        /// Kept in the order added. FindResource appends file-loaded resources to the first entry.
        /// </summary>
        private P5AdhocCollection<P5AdhocReport> reports = new P5AdhocCollection<P5AdhocReport>();

        public P5AdhocReferencesHolder()
        {
        }

        public void AddAdhocReport(P5AdhocReport report)
        {
            reports.Add(report);
            AddDataSources(report.GetDataSources());
            foreach (AdhocTheme theme in report.GetThemes())
            {
                AddTheme(theme);
            }

            foreach (P5AdhocView view in report.GetViews())
            {
                // The visitor calls VisitVisualItem for the items it reaches in the view, which
                // fills visualItems and frames.
                new VisualItemVisitor(view, VisitVisualItem).Visit();
            }

            foreach (AdhocResource resource in report.GetResources())
            {
                // Only resources already held by the report are registered for id lookup here.
                // Resources loaded later from files are reachable through name2resource, not
                // through FindResource(string).
                resources.Add(resource);
            }
        }
        
        public void AddAdhocReport(P5AdhocReport report, string reportPath)
        {
        	// Stored before the walk so that later file URIs resolve against this report's folder.
        	this.reportPath = reportPath;
        	AddAdhocReport(report);
        }

        private void VisitVisualItem(P5AdhocVisualItem visualItem)
        {
            // A null item is skipped, and because "is" is false for null, it never reaches frames
            // either.
            if (visualItem != null) visualItems.Add(visualItem);
            if (visualItem is P5AdhocFrame)
            {
                frames.Add((P5AdhocFrame) visualItem);
            }
        }

        public void AddDataSources(P5DataSources dataSources)
        {
            foreach (P5AdhocConnection connection in dataSources.GetConnections())
            {
                connections.Add(connection);
            }

            foreach (P5AdhocDataSource dataSource in dataSources.GetP5DataSources())
            {
                this.dataSources.Add(dataSource);
            }
        }

        public void AddTheme(AdhocTheme theme)
        {
            // Styles and their object styles are registered flat, so an id lookup does not need to
            // know the owning theme.
            themes.Add(theme);
            foreach (P5AdhocStyle style in theme.GetStyles())
            {
                styles.Add(style);

                foreach (P5AdhocObjectStyle objectStyle in style.GetObjectStyles())
                {
                    objectStyles.Add(objectStyle);
                }
            }
        }

        public P5AdhocConnection FindConnection(string connectionId)
        {
            return connections.GetById(connectionId);
        }

        public IDataSource FindDataSource(string dataSourceId)
        {
            return dataSources.GetById(dataSourceId);
        }

        public AdhocTheme FindTheme(string themeId)
        {
            return themes.GetById(themeId);
        }

        public P5AdhocObjectStyle FindObjectStyle(string objectStyleId)
        {
            return objectStyles.GetById(objectStyleId);
        }

        public P5AdhocStyle FindStyle(string styleId)
        {
            return styles.GetById(styleId);
        }

        public P5AdhocFrame FindFrame(string frameId)
        {
            return frames.GetById(frameId);
        }

        public P5AdhocVisualItem FindVisualItem(string itemId)
        {
            return visualItems.GetById(itemId);
        }

        public void ResolveReferences(IEnumerable<IAdhocReferenceResolver> unresolvedReferences)
        {
            // Resolvers run in list order. Any of them may stop the run through AdhocError.Throw
            // when an id is missing.
            foreach (IAdhocReferenceResolver resolver in unresolvedReferences)
            {
                resolver.ResolveReference(this);
            }
        }

        public AdhocResource FindResource(string resourceId)
        {
            return resources.GetById(resourceId);
        }
        
        public AdhocResource FindResource(AdhocUri resourceUri, AdhocResourceType resourceType)
        {
			// Resource URIs are looked up by id among the registered resources, file URIs are
			// loaded or taken from the cache, and any other URI type gives null.
			if (resourceUri.GetUriType() == AdhocUriType.autResource)
			{
				return resources.GetById((resourceUri as AdhocResourceUri).GetResourceId());
			}
			else if (resourceUri.GetUriType() == AdhocUriType.autFile)
			{
				string uriFileName = (resourceUri as AdhocFileUri).GetFileName();
				
				string fileName;
				if (reportPath != null)
				{
					// The trailing separator makes FileInfo.Directory in PathRelativeToAbsolute
					// give the report folder itself. For example, /r/a.xml gives /r/, which
					// resolves img.png to /r/img.png.
					string reportDir = new FileInfo(reportPath).Directory.FullName + Path.DirectorySeparatorChar;
					fileName = PathRelativeToAbsolute(reportDir, uriFileName);
				}
				else
				{
					fileName = uriFileName;
				}

				// The key is the resolved path, so the same file named relative to two report
				// folders maps to two different keys.
				string key = fileName.ToLower();
				
				if (name2resource.ContainsKey(key)) return name2resource[key];
				
				// This is reached only on the first request for a path. The name is the last path
				// segment, for example img.png for /r/img.png.
				AdhocResource res = AdhocResource.LoadFromFile(fileName, resourceType);
				res.SetName(new FileInfo(fileName).Name);
				
				// This needs at least one added report. The resource is both attached to that
				// report and cached.
				reports.GetAt(0).GetResources().Add(res);
				name2resource.Add(key, res);
				return res;
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// Resolves relative against the folder of absolute by switching the process's current
		/// directory to that folder and calling GetFullPath. If relative is already rooted,
		/// GetFullPath returns it unchanged.
		/// </summary>
		private static string PathRelativeToAbsolute(string absolute, string relative)
		{
			string currentDir = System.IO.Directory.GetCurrentDirectory();
			try
			{
				string absDir = new FileInfo(absolute).Directory.FullName;
				System.IO.Directory.SetCurrentDirectory(absDir);
				
				return System.IO.Path.GetFullPath(relative);
			}
			finally
			{
				// The finally block restores the previous current directory even when GetFullPath
				// throws.
				System.IO.Directory.SetCurrentDirectory(currentDir);
			}
		}
    }
}
