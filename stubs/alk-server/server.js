// Local replacement for the PC*Miler (ALK) mileage and address services the program calls: the locations
// lookup (ALK_Uri), the route report (ALK_Full_Uri) and the single search (ALK_SingleSearch_Uri), on
// 127.0.0.1:8089, started by servers.sh. Written from the program's callers; every answer is computed from
// the npm package `zipcodes` (coordinates, city and state of US zip codes and Canadian postal areas):
// - a place is found by its postal code, or by city and state or province;
// - a stop's time zone is that of its state or province (the zone most of it keeps);
// - route miles are GREAT-CIRCLE distances between the stops' coordinates (no road network here), and hours
//   are those miles at an average truck speed of AVERAGE_MPH;
// - state miles follow each leg in steps of at most STEP_MILES and count each step in the state or province
//   of the postal code nearest to its middle, then a TOTAL line; no tolls are known, so every mile is toll free.
// An unknown place answers with Errors, as the callers expect.
'use strict';
const http = require('http');
const zipcodes = require('zipcodes');

const PORT = 8089, EARTH_MILES = 3958.8, AVERAGE_MPH = 50, STEP_MILES = 2;
// Canadian postal areas are named by the first letter of their code.
const PROVINCE = { A: 'NL', B: 'NS', C: 'PE', E: 'NB', G: 'QC', H: 'QC', J: 'QC', K: 'ON', L: 'ON', M: 'ON', N: 'ON',
  P: 'ON', R: 'MB', S: 'SK', T: 'AB', V: 'BC', X: 'NT', Y: 'YT' };
const ZONES = {
  EST: 'CT DE DC FL GA IN KY ME MD MA MI NH NJ NY NC OH PA RI SC VT VA WV ON QC NU',
  CST: 'AL AR IL IA KS LA MN MS MO NE ND OK SD TN TX WI MB SK',
  MST: 'AZ CO ID MT NM UT WY AB NT YT', PST: 'CA NV OR WA BC', AKST: 'AK', HST: 'HI', AST: 'NB NS PE PR VI', NST: 'NL' };
const zoneOf = {};
for (const [zone, states] of Object.entries(ZONES)) for (const s of states.split(' ')) zoneOf[s] = zone;
const stateNames = {};
for (const [name, abbr] of Object.entries(zipcodes.states.full)) stateNames[abbr] = name;

// Every place with coordinates, with its state or province abbreviation, in 1-degree cells for nearest look-ups.
const places = [], cells = new Map();
for (const c of Object.values(zipcodes.codes)) {
  if (!c.latitude || !c.longitude || ['AA', 'AE', 'AP'].includes(c.state)) continue;
  const canada = c.country === 'Canada';
  const p = { zip: c.zip, lat: c.latitude, lon: c.longitude, city: c.city.replace(/\s*\(.*$/, ''), area: c.city, canada,
    state: canada ? PROVINCE[c.zip[0]] : c.state };
  places.push(p);
  const key = Math.floor(p.lat) + ':' + Math.floor(p.lon);
  if (!cells.has(key)) cells.set(key, []);
  cells.get(key).push(p);
}

const rad = d => d * Math.PI / 180;
function miles(a, b) {
  const h = Math.sin(rad(b.lat - a.lat) / 2) ** 2 + Math.cos(rad(a.lat)) * Math.cos(rad(b.lat)) * Math.sin(rad(b.lon - a.lon) / 2) ** 2;
  return 2 * EARTH_MILES * Math.asin(Math.min(1, Math.sqrt(h)));
}

// The point at fraction f of the great circle from a to b.
function along(a, b, f) {
  const d = miles(a, b) / EARTH_MILES;
  if (d < 1e-9) return a;
  const x = (sa, sb) => Math.sin((1 - f) * d) / Math.sin(d) * sa + Math.sin(f * d) / Math.sin(d) * sb;
  const [p1, l1, p2, l2] = [rad(a.lat), rad(a.lon), rad(b.lat), rad(b.lon)];
  const X = x(Math.cos(p1) * Math.cos(l1), Math.cos(p2) * Math.cos(l2)), Y = x(Math.cos(p1) * Math.sin(l1), Math.cos(p2) * Math.sin(l2));
  const Z = x(Math.sin(p1), Math.sin(p2));
  return { lat: Math.atan2(Z, Math.hypot(X, Y)) * 180 / Math.PI, lon: Math.atan2(Y, X) * 180 / Math.PI };
}

function nearest(pt) {
  const la = Math.floor(pt.lat), lo = Math.floor(pt.lon);
  for (let ring = 1; ring <= 30; ring++) {
    let best = null, bestMiles = Infinity;
    for (let i = -ring; i <= ring; i++) for (let j = -ring; j <= ring; j++)
      for (const p of cells.get((la + i) + ':' + (lo + j)) || []) {
        const m = miles(pt, p);
        if (m < bestMiles) { best = p; bestMiles = m; }
      }
    if (best) return best;
  }
  return null;
}

// A place found by postal code, or by city and state (abbreviation or name); null when unknown.
function find(postcode, city, state) {
  if (postcode) {
    const code = postcode.trim().toUpperCase().replace(/\s+/g, '');
    const c = zipcodes.lookup(/^[A-Z]/.test(code) ? code.slice(0, 3) : code);
    return c && places.find(p => p.zip === c.zip) || null;
  }
  city = (city || '').trim().toUpperCase();
  state = zipcodes.states.normalize((state || '').trim().toUpperCase());
  if (!city || !state) return null;
  const inState = places.filter(p => p.state === state);
  const found = inState.find(p => !p.canada && p.city.toUpperCase() === city)
    || inState.find(p => p.canada && new RegExp('\\b' + city.replace(/[^A-Z ]/g, '') + '\\b').test(p.area.toUpperCase()));
  return found && found.canada ? Object.assign({}, found, { city: titleCase(city) }) : found || null;
}

const titleCase = s => s.toLowerCase().replace(/\b[a-z]/g, ch => ch.toUpperCase());
const fixed = n => n.toFixed(6);

function address(p, street) {
  return { StreetAddress: street || '', City: p.city, State: p.state, Zip: p.zip, County: '',
    Country: p.canada ? 'CA' : 'US', CountryFullName: p.canada ? 'Canada' : 'United States',
    StateName: titleCase(stateNames[p.state] || p.state), StateAbbreviation: p.state,
    CountryAbbreviation: p.canada ? 'CA' : 'US', CountryPostalFilter: 0, AbbreviationFormat: 0, SPLC: null };
}

function location(p, coords, street) {
  return { Address: address(p, street), Coords: { Lat: fixed(coords.lat), Lon: fixed(coords.lon) }, Region: 4,
    Label: '', PlaceName: '', TimeZone: zoneOf[p.state] || '', Errors: [], SpeedLimitInfo: null,
    ConfidenceLevel: 'Exact', DistanceFromRoad: 0, CrossStreet: null };
}

const notFound = what => [{ Address: null, Coords: null, TimeZone: null,
  Errors: [{ Type: 'Warning', Code: 'NoMatch', Description: 'No location found for ' + what }] }];

// GET locations?postcode=NNNNN or ?city=C&state=ST
function locations(q) {
  const p = find(q.get('postcode'), q.get('city'), q.get('state'));
  return p ? [location(p, p)] : notFound(q.get('postcode') || (q.get('city') + ', ' + q.get('state')));
}

const hours = m => { const min = Math.round(m / AVERAGE_MPH * 60); return Math.floor(min / 60) + ':' + String(min % 60).padStart(2, '0'); };

// GET route/routeReports?stops=lon,lat;lon,lat...: one line a stop and the miles in each state
function route(q) {
  // a stop is "lon,lat", or a place named in text (the program sends either)
  const stops = (q.get('stops') || '').split(';').map(s => {
    const [lon, lat, more] = s.split(',').map(Number);
    return more === undefined && isFinite(lon) && isFinite(lat) && (lon || lat) ? { lon, lat } : placeOf(s);
  });
  if (stops.some(s => !s))
    return [{ Errors: [{ Type: 'Error', Code: 'InvalidStops', Description: 'A stop is not a known place: ' + q.get('stops') }] }];
  const lines = [], states = {};
  let total = 0;
  stops.forEach((s, i) => {
    const leg = i ? miles(stops[i - 1], s) : 0, steps = Math.max(1, Math.ceil(leg / STEP_MILES));
    for (let k = 0; i && k < steps; k++) {
      const st = (nearest(along(stops[i - 1], s, (k + 0.5) / steps)) || {}).state || '';
      if (st) states[st] = (states[st] || 0) + leg / steps;
    }
    total += leg;
    lines.push({ Stop: location(nearest(s), s), LMiles: leg.toFixed(1), TMiles: total.toFixed(1), LCostMile: '0.00',
      TCostMile: '0.00', LHours: hours(leg), THours: hours(total), LTolls: '0.00', TTolls: '0.00', LEstghg: '0.0',
      TEstghg: '0.0', EtaEtd: null });
  });
  // one line a state or province in the order the route enters them, then the route's TOTAL
  const stateLines = Object.entries(states).concat([['TOTAL', total]]).map(([st, m]) => ({ StCntry: st,
    Total: m.toFixed(1), Toll: '0.0', Free: m.toFixed(1), Ferry: '0.0', Loaded: m.toFixed(1), Empty: '0.0', Tolls: '0.00', Energy: '0.0' }));
  return [{ __type: 'MileageReport', RouteID: null, MileageReportLines: lines, StateReportLines: stateLines }];
}

// A place named in free text: its zip or Canadian postal code, else its city and state or province.
function placeOf(text) {
  text = text.toUpperCase();
  const code = (text.match(/\b\d{5}\b/) || text.match(/\b[A-Z]\d[A-Z] ?\d[A-Z]\d\b/) || [])[0];
  const cityState = text.match(/([A-Z .'-]+?)[\s,]+([A-Z]{2})\b[\d\s,-]*(USA?|CANADA)?[\s,]*$/) || [];
  return code ? find(code) : find(null, cityState[1], cityState[2]);
}

// GET api/search?query=free text: "street, city, ST zip", "city ST", a zip or a Canadian postal code
function search(q) {
  const text = q.get('query') || '', parts = text.split(',').map(s => s.trim()), p = placeOf(text);
  if (!p) return { Err: 0, Locations: [] };
  const street = parts.length > 2 && ![p.city.toUpperCase(), '*'].includes(parts[0].toUpperCase()) ? parts[0].toUpperCase() : '';
  const loc = location(p, p, street);
  return { Err: 0, Locations: [Object.assign(loc, { ShortString: [loc.Address.City, loc.Address.State, p.zip].join(' ') })] };
}

// `node server.js --zip-table` prints instead the SQL that fills the program's own list of US zip codes and
// cities (tblZipCodeAndCities) from the same data.
if (process.argv.includes('--zip-table')) {
  const q = v => "'" + String(v).replace(/'/g, "''") + "'";
  const rows = places.filter(p => !p.canada).map(p => '(' + [p.city, p.state, titleCase(stateNames[p.state] || p.state), p.zip].map(q).join(',') + ')');
  for (let i = 0; i < rows.length; i += 1000)
    console.log('INSERT INTO tblZipCodeAndCities (City, State, State_Full, Zip_Code) VALUES ' + rows.slice(i, i + 1000).join(',') + ';');
  return;
}

http.createServer((req, res) => {
  const url = new URL(req.url, 'http://127.0.0.1');
  const path = url.pathname.replace(/\/+$/, '').toLowerCase();
  const answer = path.endsWith('/locations') ? locations(url.searchParams)
    : path.endsWith('/routereports') ? route(url.searchParams)
    : path.endsWith('/api/search') ? search(url.searchParams) : null;
  res.writeHead(answer ? 200 : 404, { 'Content-Type': 'application/json' });
  res.end(JSON.stringify(answer || { Errors: [{ Description: 'Unknown request ' + url.pathname }] }));
}).listen(PORT, '127.0.0.1');
