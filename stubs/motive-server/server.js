// Stand-in for the Motive (KeepTruckin) ELD API (api.keeptruckin.com/v1), a device service that can't be had here.
// A plain local server: it answers the endpoints the program calls, in the JSON shape the program reads, from records
// kept in its data folder, one file per endpoint (e.g. logs.json) holding the list entries as the API lists them
// ([{"log": {...}}, ...]), written by a user or a test. It filters them by the parameters the program sends
// (driver_ids, vehicle_ids, dates, status, role, type, vehicle_status; a record without a status counts as active)
// and pages them (per_page, page_no, pagination.total). No device, account or licence is behind it: any x-api-key is
// taken; without one it answers 401.
// Started by servers.sh; port MOTIVE_PORT (8091), data folder MOTIVE_DATA.
'use strict';
const http = require('http');
const fs = require('fs');
const path = require('path');

const port = Number(process.env.MOTIVE_PORT || 8091);
const dataDir = process.env.MOTIVE_DATA || path.join(process.env.ELNEBEX_SERVER_DATA || '/var/tmp/elnebex-servers', 'motive');

const id = v => (v == null ? undefined : String(v));
const day = v => (v ? String(v).replace(/-/g, '').slice(0, 8) : '');   // "2025-03-04T10:00:00Z" and "20250304" -> "20250304"

// endpoint: list key, entry key, where each filter reads its value in an entry, and whether paging sits in a
// pagination block or at the top (as the program's fault code classes read it)
const endpoints = {
    users: { list: 'users', item: 'user', driver: u => id(u.id) },
    vehicles: { list: 'vehicles', item: 'vehicle', driver: v => id(v.current_driver && v.current_driver.id) },
    vehicle_locations: { list: 'vehicles', item: 'vehicle', vehicle: v => id(v.id) },
    driver_locations: { list: 'users', item: 'user', driver: u => id(u.id) },
    available_time: { list: 'users', item: 'user', driver: u => id(u.id) },
    logs: { list: 'logs', item: 'log', driver: l => id(l.driver && l.driver.id), date: l => l.date },
    hours_of_service: { list: 'hours_of_services', item: 'hours_of_service', driver: h => id(h.driver && h.driver.id), date: h => h.date },
    hos_violations: { list: 'hos_violations', item: 'hos_violation', driver: h => id(h.user && h.user.id), date: h => h.start_time },
    fault_codes: { list: 'fault_codes', item: 'fault_code', vehicle: f => id(f.vehicle && f.vehicle.id), date: f => f.first_observed_at, flat: true },
    driving_periods: { list: 'driving_periods', item: 'driving_period', driver: d => id(d.driver && d.driver.id), vehicle: d => id(d.vehicle && d.vehicle.id), date: d => d.start_time },
};

function records(name) {
    const file = path.join(dataDir, name + '.json');
    return fs.existsSync(file) ? JSON.parse(fs.readFileSync(file, 'utf8')) : [];
}

function answer(name, query) {
    const ep = endpoints[name];
    const many = key => query.getAll(key).flatMap(v => v.split(',')).map(v => v.trim()).filter(v => v);
    const one = key => (query.get(key) || '').trim();
    const drivers = many('driver_ids'), vehicles = many('vehicle_ids');
    const from = day(one('start_date') || one('min_start_time')), to = day(one('end_date') || one('max_start_time'));
    const fields = { role: one('role'), duty_status: one('duty_status'), type: one('type') };
    const status = one('vehicle_status') || one('status');

    const list = records(name).filter(entry => {
        const r = entry[ep.item];
        if (!r) return false;
        if (drivers.length && !(ep.driver && drivers.includes(ep.driver(r)))) return false;
        if (vehicles.length && !(ep.vehicle && vehicles.includes(ep.vehicle(r)))) return false;
        if (ep.date && ((from && day(ep.date(r)) < from) || (to && day(ep.date(r)) > to))) return false;
        if (status && status !== 'all' && (r.status || 'active') !== status) return false;
        return Object.keys(fields).every(k => !fields[k] || r[k] === fields[k]);
    });

    const perPage = Math.max(1, Number(one('per_page')) || 25), pageNo = Math.max(1, Number(one('page_no')) || 1);
    const paging = { per_page: perPage, page_no: pageNo, total: list.length };
    const body = { [ep.list]: list.slice((pageNo - 1) * perPage, pageNo * perPage) };
    return ep.flat ? Object.assign(body, paging) : Object.assign(body, { pagination: paging });
}

http.createServer((req, res) => {
    const url = new URL(req.url, 'http://localhost');
    const name = url.pathname.replace(/^\/v1\//, '').replace(/\/$/, '');
    let status = 200, body;
    try {
        if (!req.headers['x-api-key']) { status = 401; body = { error_message: 'x-api-key header missing' }; }
        else if (req.method !== 'GET' || !endpoints[name]) { status = 404; body = { error_message: 'no such endpoint: ' + req.method + ' ' + url.pathname }; }
        else body = answer(name, url.searchParams);
    } catch (e) {
        status = 500; body = { error_message: 'server error: ' + e.message };
    }
    res.writeHead(status, { 'Content-Type': 'application/json' });
    res.end(JSON.stringify(body));
}).listen(port, '127.0.0.1', () => console.log(`Motive stand-in on 127.0.0.1:${port}, data in ${dataDir}`));
