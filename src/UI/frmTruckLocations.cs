/*
 * Shows truck positions and stops on a map inside a WebView2 control, drawing the route between
 * them from a JavaScript array kept in the static dataToUse. The constructor falls back to
 * built-in sample coordinates when dataToUse is blank and then builds the form. It then starts
 * InitializeWebView, which waits for the WebView2 core and loads MapsLocationHtml with its
 * placeholder token replaced by dataToUse. The page uses Leaflet with OpenStreetMap tiles and asks
 * the public OSRM service for a driving route between each pair of neighbouring points. Each
 * segment is colored by the status of its starting point. dataToUse must be set before the form is
 * constructed to take effect.
 */
using Microsoft.Web.WebView2.WinForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public class frmTruckLocations : Form
    {
        /// Data to use on map
        public static String dataToUse;

        //Examples for Dallas
        private static String coordinateExamples = "[\r\n" +
  "            { lon: -96.69111, lat: 32.90361, name: \"Point A\", emptyORloaded: \"empty\", currentLocation: false },\r\n" +
  "            { lon: -96.437559, lat: 32.92562, name: \"Point B\", emptyORloaded: \"loaded\", currentLocation: false },\r\n" +
  "            { lon: -96.796989, lat: 32.776664, name: \"Point C\", emptyORloaded: \"loaded\", currentLocation: false },\r\n" +
  "            { lon: -97.330569, lat: 32.755488, name: \"Point D\", emptyORloaded: \"empty\", currentLocation: false },\r\n" +
  "            { lon: -97.330569, lat: 32.755588, name: \"Point E\", emptyORloaded: \"empty\", currentLocation: true }\r\n" +
  "        ]";

        /// <summary>
        /// This is the page template. The token DATA_STRING_TO_REPLACE_WITH_INCOMING_DATA is
        /// swapped for dataToUse by plain text replacement, so dataToUse must be a valid JavaScript
        /// array literal whose objects carry lon, lat, name and emptyORloaded, as in the sample
        /// data. With fewer than two points the script only places markers. Otherwise it requests
        /// each segment in turn, so five points mean four awaited OSRM requests, and a failed
        /// request draws a dashed red straight line instead. Segment color comes from the start
        /// point: with the samples, A (empty) to B is dark red and B (loaded) to C is green.
        /// </summary>
        public static string MapsLocationHtml = @"<!DOCTYPE html>
<html lang=""en"">
<head>
    <meta charset=""UTF-8"">
    <meta name=""viewport"" content=""width=device-width, initial-scale=1.0"">
    <title>Driver Route</title>

    <link rel=""stylesheet"" href=""https://unpkg.com/leaflet@1.9.4/dist/leaflet.css"" />

    <script src=""https://unpkg.com/leaflet@1.9.4/dist/leaflet.js""></script>

    <style>
        /* Basic styling for the map container */
        #map {
            height: 600px; /* Set a height for your map */
            width: 100%;
            border: 1px solid #ccc;
            border-radius: 8px;
            box-shadow: 0 2px 5px rgba(0,0,0,0.2);
        }
    </style>
</head>
<body>

    <div style=""padding: 20px; max-width: 900px; margin: 0 auto;"">
        <h3 style=""font-family: sans-serif; text-align: center; color: #333;"">Driver Route</h3>

        <div id=""map""></div>
    </div>

    <script>
        // Define your list of GPS coordinates with Lon, Lat, Name, and emptyORloaded status
        const coordinates = DATA_STRING_TO_REPLACE_WITH_INCOMING_DATA;

        // 1. Initialize the map
        const map = L.map('map').setView([32.8, -96.7], 10); // Initial view, will be adjusted by route

        // 2. Add OpenStreetMap tiles
        L.tileLayer('https://{s}.tile.openstreetmap.org/{z}/{x}/{y}.png', {
            attribution: '&copy; <a href=""https://www.openstreetmap.org/copyright"">OpenStreetMap</a> contributors'
        }).addTo(map);

        const markers = [];
        const routeLayers = []; // To store each route segment for bounds calculation

        async function drawRoute() {
            // Need at least two points to draw a segment
            if (coordinates.length < 2) {
                console.warn(""Not enough coordinates to draw route segments."");
                // Add markers anyway if there's at least one point
                if (coordinates.length > 0) {
                    coordinates.forEach(coord => {
                        const marker = L.marker([coord.lat, coord.lon])
                            .addTo(map)
                            .bindPopup(`<b>${coord.name}</b><br>Status: ${coord.emptyORloaded}`);
                        markers.push(marker);
                    });
                    const group = new L.featureGroup(markers);
                    if (group.getBounds().isValid()) {
                        map.fitBounds(group.getBounds().pad(0.5));
                    } else {
                        map.setView([coordinates[0].lat, coordinates[0].lon], 10);
                    }
                }
                return;
            }

            let allRouteBounds = new L.LatLngBounds(); // To accumulate bounds of all route segments

            // Iterate through segments (from first point to second, second to third, etc.)
            for (let i = 0; i < coordinates.length - 1; i++) {
                const startCoord = coordinates[i]; // This is the point whose status determines the color
                const endCoord = coordinates[i + 1];

                const segmentWaypoints = `${startCoord.lon},${startCoord.lat};${endCoord.lon},${endCoord.lat}`;
                const osrmUrl = `https://router.project-osrm.org/route/v1/driving/${segmentWaypoints}?geometries=geojson&overview=full`;

                // Determine color based on the emptyORloaded status of the *starting* point of the segment
                const lineColor = startCoord.emptyORloaded === 'empty' ? 'darkred' : 'green';

                try {
                    const response = await fetch(osrmUrl);
                    const data = await response.json();

                    if (data.code === 'Ok' && data.routes.length > 0) {
                        const routeGeometry = data.routes[0].geometry;

                        const routeLayer = L.geoJSON(routeGeometry, {
                            style: function (feature) {
                                return { color: lineColor, weight: 5, opacity: 0.7 };
                            }
                        }).addTo(map);

                        routeLayers.push(routeLayer); // Store segment layer for bounds calculation

                        // Extend overall bounds to include this segment
                        if (allRouteBounds.isValid()) {
                            allRouteBounds.extend(routeLayer.getBounds());
                        } else {
                            allRouteBounds = routeLayer.getBounds();
                        }

                    } else {
                        console.error(`OSRM route for segment from ${startCoord.name} to ${endCoord.name} not found or error:`, data.message || ""Unknown error"");
                        // Fallback: draw a straight dashed red line if routing fails for a segment
                        L.polyline([[startCoord.lat, startCoord.lon], [endCoord.lat, endCoord.lon]], {
                            color: 'red', // Indicate a fallback line
                            weight: 3,
                            dashArray: '5, 10'
                        }).addTo(map);
                    }
                } catch (error) {
                    console.error(`Error fetching OSRM route for segment from ${startCoord.name} to ${endCoord.name}:`, error);
                    // Fallback: draw a straight dashed red line if fetching fails
                    L.polyline([[startCoord.lat, startCoord.lon], [endCoord.lat, endCoord.lon]], {
                        color: 'red', // Indicate a fallback line
                        weight: 3,
                        dashArray: '5, 10'
                    }).addTo(map);
                }
            }

            // Add markers for all original coordinates after routes are drawn
            coordinates.forEach(coord => {
                const marker = L.marker([coord.lat, coord.lon])
                    .addTo(map)
                    .bindPopup(`<b>${coord.name}</b><br>Status: ${coord.emptyORloaded}`);
                markers.push(marker);
            });

            // Fit map bounds to all route layers and markers
            if (allRouteBounds.isValid()) {
                const markerBounds = new L.featureGroup(markers).getBounds();
                if (markerBounds.isValid()) {
                    allRouteBounds.extend(markerBounds);
                }
                map.fitBounds(allRouteBounds.pad(0.5)); // Add padding around the bounds
            } else if (markers.length > 0) { // Fallback if no routes were drawn but markers exist
                const group = new L.featureGroup(markers);
                if (group.getBounds().isValid()) {
                    map.fitBounds(group.getBounds().pad(0.5));
                } else {
                    map.setView([coordinates[0].lat, coordinates[0].lon], 10);
                }
            } else {
                map.setView([32.8, -96.7], 10); // Default if no data at all
            }
        }

        // Call the function to draw the route when the page loads
        document.addEventListener('DOMContentLoaded', drawRoute);

    </script>
</body>
</html>";

        /// <summary>
        /// Holds a current location and a list of load stops. Each Location carries the longitude,
        /// latitude, name, status text and current-location flag of one map point.
        /// </summary>
        public class LatestOrCurrentTrip
        {
            public Location CurrentLocation { get; set; }
            public List<Location> LoadStops { get; set; }
            public class Location
            {
                public decimal lon { get; set; }
                public decimal lat { get; set; }
                public string name {get;set;}
                public string emptyOrLoaded { get; set; }
                /// <summary>
                /// Marks the point treated as the present position; the sample data sets it on the
                /// last entry only.
                /// </summary>
                public bool currentLocation { get; set; }
            }
        }

        private IContainer components = null;
        /// <summary>
        /// InitializeWebView replaces this with a new WebView2, and the instance added to Controls
        /// is the one created there.
        /// </summary>
        private Microsoft.Web.WebView2.WinForms.WebView2 webView2 = new Microsoft.Web.WebView2.WinForms.WebView2();


        public frmTruckLocations()
        {
            // Use the provided coordinates if no other dataToUse is set
            if (string.IsNullOrWhiteSpace(dataToUse))
            {
                // Because dataToUse is static, the sample data assigned here stays in place for
                // every later instance until other code changes it.
                dataToUse = coordinateExamples;
            }
            // Build the form, then the web view that shows the map built from dataToUse.
            InitializeComponent();
            // InitializeWebView is async void, so the constructor returns before the WebView2 core
            // is ready and the page is loaded.
            InitializeWebView();
        }

        /// <summary>
        /// Creates the browser control, places it on the form, waits for the WebView2 runtime to
        /// start, then loads the map page built from the current dataToUse.
        /// </summary>
        private async void InitializeWebView()
        {
            //Own WebVIew
            this.webView2 = new Microsoft.Web.WebView2.WinForms.WebView2();
            webView2.Location = new System.Drawing.Point(0, 0);
            // Sized to the form's outer Size and anchored on all four sides, so the view follows
            // the form when it is resized.
            webView2.Size = this.Size;
            webView2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(webView2);
            // Brings the view above any other child controls so nothing covers the map.
            webView2.BringToFront();
            // CoreWebView2 is null until this completes, so NavigateToString has to wait for it.
            await webView2.EnsureCoreWebView2Async(null);
            // NavigateToString loads the HTML directly without a file, but the page's script,
            // stylesheet, tiles and routes still come from the network.
            webView2.CoreWebView2.NavigateToString(MapsLocationHtml.Replace("DATA_STRING_TO_REPLACE_WITH_INCOMING_DATA", dataToUse));


        }


        /// <summary>
        /// Disposing the form also disposes its child controls, including the WebView2 added in
        /// InitializeWebView.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only the container, font scaling and an 800 by 450 client area; InitializeWebView
        /// adds the map control later.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = "frmTruckLocations";
        }
    }

}
